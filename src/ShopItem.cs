/*
 * Runs a three-tier upgrade shop for one item and stores the bought tier in PlayerPrefs under
 * ItemString. It spends the PlayerPoints key directly, the same key ScoreManager loads and saves.
 * A purchase checks funds for the next tier, deducts its price and advances the tier, then the
 * tier sprites and labels are refreshed.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour{

	public UISprite Tier1;
	public UISprite Tier2;
	public UISprite Tier3;

	public UILabel Display;
	public UILabel Currentmoney;

	public string ItemString = "Acceleration";

	private int price1 = 2500;
	private int price2 = 5000;
	private int price3 = 10000;


	
	// Use this for initialization
	void Start(){
		//set items colors
		DisplaySetUp();
	}
	public void BuyItem(){
		int tier = PlayerPrefs.GetInt(ItemString,0);


		// Tier 3 is the maximum; for example, at tier 1 with 6000 points, 5000 is paid and tier 2
		// is stored, leaving 1000.
		if (tier < 3){
		if(HasMoney(tier))
		switch(tier){
		case 0:

			RemovePoints(price1);
			PlayerPrefs.SetInt(ItemString,1);
			break;
		case 1:
			RemovePoints(price2);
			PlayerPrefs.SetInt(ItemString,2);
			break;
		case 2:
			RemovePoints(price3);
			PlayerPrefs.SetInt(ItemString,3);
			break;
		default:
			break;

		}
		}
		DisplaySetUp();
		
	}
	bool HasMoney(int tier){

			switch (tier)
			{
			case 0:
				if (PlayerPrefs.GetInt("PlayerPoints",0) >= price1){
					return true;
				}
				break;
			case 1:
				if (PlayerPrefs.GetInt("PlayerPoints",0) >= price2){
					return true;
				}
				break;
			case 2:
				if (PlayerPrefs.GetInt("PlayerPoints",0) >= price3){
					return true;
				}
				break;
			default:
				break;

			}




		return false;
	}

	void RemovePoints(int points){
		int v=PlayerPrefs.GetInt("PlayerPoints");
		v -= points;
		PlayerPrefs.SetInt("PlayerPoints",v);
		
	}

	/// <summary>
	/// Lights one sprite per bought tier and shows the next tier's price, or MAX at tier 3.
	/// </summary>
	public void DisplaySetUp(){
		int tier = PlayerPrefs.GetInt(ItemString,0);

		switch(tier){
		case 0:

			Tier1.color = Color.gray;
			Tier2.color = Color.gray;
			Tier3.color = Color.gray;
			
			Display.text = "$" + price1;


			break;
		case 1:
			Tier1.color = Color.white;
			Tier2.color = Color.gray;
			Tier3.color = Color.gray;
			Display.text = "$" + price2;
			break;
		case 2:
			Tier1.color = Color.white;
			Tier2.color = Color.white;
			Tier3.color = Color.gray;
			Display.text = "$" + price3.ToString("00,000");
			break;
		case 3:
			Tier1.color = Color.white;
			Tier2.color = Color.white;
			Tier3.color = Color.white;
			Display.text = "MAX";
			break;
		default:
			break;
			
		}

		// The 0,000 format pads the value to four digits, so 12500 shows as $12,500 and 500 as
		// $0,500.
		Currentmoney.text = "$" + PlayerPrefs.GetInt("PlayerPoints").ToString("0,000") ; 
	}
	void Update(){
		if(Input.GetKeyDown(KeyCode.L)){
			// Removing a negative amount adds 2000 points each time L is pressed.
			RemovePoints(-2000);
			Currentmoney.text = "$" + PlayerPrefs.GetInt("PlayerPoints").ToString("0,000") ; 
		}
	}
}
