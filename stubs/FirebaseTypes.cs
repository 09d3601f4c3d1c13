// Stand-ins for the three types that only the delegates in src/AnimationOrTween/FirebaseLite.cs name.
public class JSONObject { }

public class FOGUser { }

public class FOGScore { }
