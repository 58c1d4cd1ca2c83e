/*
 * A shop tile for one item that keeps its ownership in PlayerPrefs as the string "true" or "false"
 * under the IDNumber key, and the chosen item under "SelectedItem". Start seeds that state and
 * wires the tile and Buy buttons. Update re-reads the prefs every frame to show or hide the Buy
 * button and the selection marker. BuyItem compares the stored Gold with Price and leaves the
 * deduction to StoreController.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using Soomla.Store.ValmeraAssets;

public class ItemInShop : MonoBehaviour {
	StoreController storeController;
	public string IDNumber="Item ID";
	public int Price=5000;
	int Gold;                //Luu tru so tien trong file luu    
	GameObject BuyBtn, PriceText;
	GameObject Selected;
	UnityEngine.UI.Button ItemWrapper;
	// Use this for initialization
	void Start () {
		storeController = FindObjectOfType(typeof(StoreController)) as StoreController;

		// Writes "false" only when the key is missing, so ownership saved in earlier runs is kept.
		if(!PlayerPrefs.HasKey(IDNumber))
		{
			PlayerPrefs.SetString(IDNumber, "false");
		}
			else
		{
			print("Had HasKey IDNUmber");
		}
		
		// A Price of zero or less marks the item owned on every start. This runs before the code
		// cases below reset Price to 0, so those items are not owned automatically.
		if(Price<=0)
		{
			PlayerPrefs.SetString(IDNumber, "true");
		}
		BuyBtn = transform.Find("BuyBtn").gameObject;
		PriceText = transform.Find("BuyBtn/Text").gameObject;
		Selected = transform.Find("Selected").gameObject;
		ItemWrapper = gameObject.GetComponent<UnityEngine.UI.Button>();
		ItemWrapper.onClick.AddListener(() => {
			SelectItem();
		});


		// Prices 10, 11 and 12 act as codes and all show FREE. 10 opens the rate box, 11 opens the
		// like box, and 12 buys at once. With Price set to 0, the Gold check in BuyItem always
		// passes.
		if(Price==10)
		{
			PriceText.GetComponent<Text>().text="FREE";
			BuyBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
				FreeItem();
			});
			Price=0;
		}else
		if(Price==11)
		{
			PriceText.GetComponent<Text>().text="FREE";
			BuyBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
				FreeItemByLikeFaceBook();
			});
			Price=0;
		}else
		if(Price==12)
		{
			PriceText.GetComponent<Text>().text="FREE";
			BuyBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
				BuyItem();
			});
			Price=0;
		}
		else
		{
			PriceText.GetComponent<Text>().text=Price.ToString();
			BuyBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
				BuyItem();
			});
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame, so any change to the key shows up without another call.
		if(PlayerPrefs.GetString(IDNumber)=="true")
		{
			BuyBtn.SetActive(false);
		}
		else
		{BuyBtn.SetActive(true);	}
		// One shared key means at most one tile shows its marker.
		if(PlayerPrefs.GetString("SelectedItem")==IDNumber)
		{
			Selected.SetActive(true);
		}
		else
		{
			Selected.SetActive(false);
		}
	}
	public void BuyItem()
	{
		if(PlayerPrefs.GetString(IDNumber)=="false")
		{
			Gold=PlayerPrefs.GetInt("Gold");
			if(Gold>=Price)
			{
				PlayerPrefs.SetString(IDNumber, "true");
				print("Gold:"+Gold+"------Price:"+Price+"-----Gold-Price:"+(Gold-Price));
				// Gold is only compared here; StoreController subtracts Price.
				storeController.PlayerBuyItem(Price);
				storeController.MessageBoxShow("You have bought successfully!");
				PlayerPrefs.Save();
				// Ownership was just set to "true", so this selection succeeds.
				SelectItem();
				if(GoogleAnalytics.instance){
					GoogleAnalytics.instance.LogScreen("Buy character"+IDNumber);
				}
			}else
			{
				print("You dont' have enough Gold");
				storeController.BuyBox.SetActive(true);
			}
		}
		else
		{
			print("You have bought this Item already");
		}
	}
	public void FreeItem()
	{
		storeController.RateBoxShowToGetFreeChar(IDNumber);
	}
	public void FreeItemByLikeFaceBook()
	{
		storeController.LikeBoxShowToGetFreeChar(IDNumber);
	}
	//Select item in the shop
	public void SelectItem()
	{
		// Only owned items can be selected.
		if(PlayerPrefs.GetString(IDNumber)=="true")
		{
			PlayerPrefs.SetString("SelectedItem", IDNumber);
			print("SelectedItem in Shop :"+PlayerPrefs.GetString("SelectedItem"));
		}
		else
		{print("You have NOT bought this Item, Please Buy");}
	}
	
}
