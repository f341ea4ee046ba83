/*
 * Runs the store screen's three purchase buttons. Each frame it hides buttons whose content
 * PlayerPrefs already records as owned. On a left mouse release while the menu reports the store
 * screen, it starts an in-app purchase for whichever visible button is under the cursor.
 */
using UnityEngine;
using Prime31;

public class Store_Integer : MonoBehaviour {

	public GUITexture Btn_Buy_NoAds;
	public GUITexture Btn_Buy_UnLckAllLevels;
	public GUITexture Btn_Buy_UnLckLvlnTrucks;

	void Start () {
		checkLocks();
	}
	
	void Update(){
		// Runs every frame, not only in Start, so a button disappears as soon as a purchase
		// updates PlayerPrefs, and before this frame's click is tested.
		checkLocks();
		if(Input.GetMouseButtonUp(0)){
		
					if(MenuGUI_FT.myScript.IamIn == "store"){
				BuyButtonReleased(Input.mousePosition);
			}}
	
	}


	void BuyButtonReleased(Vector2 position) {
	
		if (Btn_Buy_NoAds.GetScreenRect().Contains(position)){
			// Screen-rect tests ignore visibility, so this check stops a hidden button from
			// starting a purchase.
			if(Btn_Buy_NoAds.gameObject.activeInHierarchy == true){
				GoogleIAB.purchaseProduct("com.euro.bus.simulator.noads");
				print("Btn_Buy_NoAdds Is Released");}
		}
		
		if (Btn_Buy_UnLckAllLevels.GetScreenRect().Contains(position)){
			if(Btn_Buy_UnLckAllLevels.gameObject.activeInHierarchy == true){
				print("Btn_Buy_UnLckAllLevels Is Released");	
				GoogleIAB.purchaseProduct("com.euro.bus.simulator.unlocklevels");
			}
		}
		
		if (Btn_Buy_UnLckLvlnTrucks.GetScreenRect().Contains(position)){
			if(Btn_Buy_UnLckLvlnTrucks.gameObject.activeInHierarchy == true){
				print("Btn_Buy_UnLckLvlnTrucks Is Released");
				GoogleIAB.purchaseProduct("com.euro.bus.simulator.unlockbusesandleveles");
			}
		}
	}


	private void checkLocks(){
	
		// Only an exact value of 1 hides the button; a missing key reads as 0.
		if(PlayerPrefs.GetInt("NoAdsBuy") == 1){
			Btn_Buy_NoAds.gameObject.SetActive(false);
		}

		// All four counters must reach at least 5; for example 5, 5, 5, 4 keeps the button shown.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlockedTh_1) >= 5  &&  PlayerPrefs.GetInt(gameEnum.LevelsUnlockedTh_2) >= 5 && PlayerPrefs.GetInt(gameEnum.LevelsUnlockedTh_3) >= 5 && PlayerPrefs.GetInt(gameEnum.LevelsUnlockedTh_4) >= 5){
			Btn_Buy_UnLckAllLevels.gameObject.SetActive(false);
		}
		
		// Each truck flag must equal exactly "true".
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlockedTh_1) >= 5  &&  PlayerPrefs.GetInt(gameEnum.LevelsUnlockedTh_2) >= 5 && PlayerPrefs.GetInt(gameEnum.LevelsUnlockedTh_3) >= 5 && PlayerPrefs.GetInt(gameEnum.LevelsUnlockedTh_4) >= 5 && PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true"){
			Btn_Buy_UnLckAllLevels.gameObject.SetActive(false);
			Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive(false);
		}

	}

}
