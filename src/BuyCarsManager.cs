/*
 * Garage lock and unlock logic. Car 0 is always open; car n > 0 reads openedCars[n-1] and
 * priceList[n-1]. Update copies the shown car index from GarageCars, runs the "need more" message
 * timer, then shows either Ok, or the lock with a price and an Unlock button. UnlockCar spends
 * stars when there are enough, otherwise shows the shortfall for needMoreTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyCarsManager : MonoBehaviour {
	public GarageCars garageCars;

	public int nowCar;
	public int[] openedCars;
	public int[] priceList;

	public GameObject OkButton;
	public GameObject lockObj;
		public GameObject UnlockButton;
	public Text priceText;

	public GameObject needMore;
	public Text needMoreText;
	public float needMoreTime;
	public float needMoreNow;

	public actWindow sfx;
	public actWindow BuySFX;


	void Start () {
		// Arrays are references, so this shares GameManager's array and later writes change it
		// too.
		openedCars = GameManager.openedCars;
		// Index 0 is the slot checkUnlock reads for car 1, so car 1 is always open.
		openedCars[0] = 1;
		// A price of 0 makes UnlockCar succeed whenever HaveStars is not negative.
		if(GameManager.ALLOPEN){
			priceList[1] = 0;
			priceList[2] = 0;
			priceList[3] = 0;
			priceList[4] = 0;
		}
	}
	
	void checkUnlock(){
		if (nowCar > 0) {
			if (openedCars [nowCar - 1] > 0) {
				needMore.SetActive (false);
				lockObj.SetActive (false);
				UnlockButton.SetActive (false);
				OkButton.SetActive (true);
			} else {
				lockObj.SetActive (true);
				UnlockButton.SetActive (true);
				OkButton.SetActive (false);
			}
			if (nowCar == 2) {
				priceText.text = "  " + priceList[nowCar - 1];
			} else {
				priceText.text = "" + priceList[nowCar - 1];
			}

		} else {
			needMore.SetActive (false);
			lockObj.SetActive (false);
			UnlockButton.SetActive (false);
			OkButton.SetActive (true);
		}
	}

	public void UnlockCar(){
		// Indexing by nowCar - 1 needs nowCar > 0. checkUnlock only shows the Unlock button in
		// that case.
		if (GameManager.HaveStars >= priceList [nowCar - 1]) {
			openedCars [nowCar - 1] = 1;
			BuySFX.clicksound();
			GameManager.openedCars = openedCars;
			GameManager.spentStars+= priceList [nowCar - 1];
			GameManager.saveCars();
			GameManager.saveStars();
			GoogleAnalytics.Instance.LogEvent("Garage Action", "Buy car", "Car Number", nowCar + 1 );
		} else {
			needMoreNow = needMoreTime;
			// Example: price 50 with 30 stars shows "You need more 20 stars".
			int need = priceList [nowCar - 1] - GameManager.HaveStars;
			needMoreText.text = "You need more "+need+" stars";
			sfx.clicksound();
			int ss = nowCar - 1;
			if(PlayerPrefs.HasKey("openedCars" + ss)){
				Debug.Log(""+PlayerPrefs.GetInt("openedCars" + ss));
			}else{
				Debug.Log("DONT HAVE PLAYERPREFTS");
			}
		}
	}

	/// <summary>
	/// Keeps the message visible while the countdown is positive, then clamps it to 0 and hides it.
	/// </summary>
	public void waitNeedMore(){
		if (needMoreNow > 0) {
			needMoreNow -= Time.deltaTime;
			needMore.SetActive (true);
		} else {
			needMoreNow = 0;
			needMore.SetActive (false);
		}
	}

	void Update () {
	
		nowCar = garageCars.car;
		waitNeedMore ();
		// checkUnlock runs after the timer, so for an opened car it hides the message the timer
		// just showed.
		checkUnlock ();
	}
}
