using UnityEngine;

public class ResetTarget : MonoBehaviour
{
		// INSTRUCTIONS --------------------------------------
		// 1) Add this script to a tagged "Enemy GameObject"
		// 2) Assign the Main Target and waypointRoute Transform

		public Transform mainTarget;						// If you set a main destination then the AI will head there first
		public Transform wayPortTarget;						// name the destination of the route for this red car
		public int BreakBegin;								// The first time in seconds that a target can be reset
		public int BreakEnd;								// the second time that a target can be reset
		public int resetRepeat;								// the time that the system will reset targets until numberOfCarsToFollow has been surpassed
		public int NumberOfCarsToFollow;

		CarAIControl AiController;							// The main brain of the car AI

		public bool imFollowing;

		private MySceneManager sceneManager;

		void Start ()
		{
				MySceneManager sm = FindObjectOfType<MySceneManager> ();
				NumberOfCarsToFollow = sm.numberOfCarsToFollow;
				resetRepeat = sm.ResetPeriod;
				BreakBegin = sm.BreakBegin;
				BreakEnd = sm.BreakEnd;

				AiController = GetComponent<CarAIControl> ();
				// If we allow the AI to go after the player
				InvokeRepeating ("ResetTargets", Random.Range (BreakBegin, BreakEnd), resetRepeat);

		}
		
		// Find the player and set them as the new target

		void ResetTargets ()
		{

				// Cars only start following while the shared count is at or under the limit.
				if (mainTarget != null	// if the main target exists
						&& !imFollowing				// and this car is not already following the player
						&& MySceneManager.numberOfCarsFollowing <=NumberOfCarsToFollow) {						
						AiController.SetTarget (mainTarget);
						MySceneManager.numberOfCarsFollowing++;
						imFollowing = true;
				}
		}
		void Update(){
			// A car within 4 units switches to the target at once, whatever the follower limit.
			if (mainTarget != null	// if the main target exists
			    && !imFollowing 
			    && Vector3.Distance(mainTarget.gameObject.transform.position,gameObject.transform.position)<4
			    && Vector3.Angle(transform.forward,mainTarget.position - transform.position)<30)				// and this car is not already following the player
			{						
				AiController.SetTarget (mainTarget);
				MySceneManager.numberOfCarsFollowing++;
				imFollowing = true;
			}
		}
		
		void OnDrawGizmos ()
		{
				if (Application.isPlaying) { // debug mode only 
						if (imFollowing == true) {
								Gizmos.color = Color.red;
								Gizmos.DrawLine (transform.position + new Vector3 (0, 5), mainTarget.position + new Vector3 (0, 5));
						}
				}
		}

		// What to do when the AI collides with another object
		// This is resetMode
		void OnCollisionEnter (Collision collision)
		{
		
				// If the AI walks on the negative side of a ramp it can't find it's way back up.
				// Instead just use waypoint routing again
		
				if (imFollowing == true) {								// if this car is already following a traveller we can stop following
						// Switching back to the route after any collision also frees a follower
						// slot for the other cars.
						AiController.SetTarget (wayPortTarget);
						MySceneManager.numberOfCarsFollowing--;
						imFollowing = false;
						Debug.Log (gameObject.name + "Is not targeting player");
				}
		
		
		}
	
		/// <summary>
		/// Same release as in a collision, but the car's AI target is left as it is.
		/// </summary>
		void StopFollowing ()
		{
				if (imFollowing == true) {
						MySceneManager.numberOfCarsFollowing--;
						imFollowing = false;
						Debug.Log (gameObject.name + "Is not targeting player");
				}		

	
		}
}
