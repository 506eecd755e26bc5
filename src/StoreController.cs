using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows, switches and buys helicopters with cash saved in PlayerPrefs; ownership is stored as
/// per-heli flags.
/// </summary>
public class StoreController : MonoBehaviour 
{
	private GameObject CurrentHeli;
	public Text text;			//Text for displaying error or info message
	public Text DollarText;
	public Text Price;
	private string tex;

	// Use this for initialization
	void Start () 
	{
		CurrentHeli = GameObject.FindWithTag ("Player");
		DollarText.text = PlayerPrefs.GetInt ("cash",0).ToString()+" $";			//To display money after leaving level
		tex = Price.text;
		// tex keeps the original label prefix, so every price is appended to it rather than
		// stacked.
		Price.text = tex + "400000$";
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void back()			// Back to main 
	{
		Application.LoadLevel("mainmenu");
	}									

	/// <summary>
	/// Price is chosen by GameObject name, so scene object names must match exactly.
	/// </summary>
	public void ChangeHeli(GameObject Heli)			//Chage to next heli
	{
		CurrentHeli.SetActive (false);
		Heli.SetActive (true);
		CurrentHeli = Heli;
		DisableText ();
		if (CurrentHeli.name == "Tiger")		{Price.text = tex + "220000$";}
		else if (CurrentHeli.name == "Gunship")	{Price.text = tex + "400000$";}
		else if (CurrentHeli.name == "Cobra")	{Price.text = tex + "300000$";}
		else	{Price.text = tex + "500000+ $";}
	}

	public void BuyHeli()							//Buy heli
	{
		// Gunship is owned by default, so it is never bought.
		if (CurrentHeli.name == "Gunship") 	//Bydefault player heli
		{
			text.text = "You already have this helicopter";
			Invoke("DisableText", 3);
		}

		else if (CurrentHeli.name == "Tiger")			
		{
			if (PlayerPrefs.GetInt ("tigerstat", 0) == 1) 
			{
				text.text = "You already have this helicopter";
				Invoke ("DisableText", 3);
			} 

			else 
			{
				// A strict greater-than check, so exactly 220000 cash is not enough.
				if (PlayerPrefs.GetInt ("cash", 0) > 220000)
				{
					text.text = "You get a new helicopter";				//if not have then buy
					PlayerPrefs.SetInt ("tigerstat", 1);
					Invoke ("DisableText", 3);
					// Cash is read again and deducted after the flag is set; the display is
					// refreshed from the saved value.
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash", 0) - 220000);
					DollarText.text = PlayerPrefs.GetInt ("cash",0).ToString()+" $";
				} 

				else 
				{						
					text.text = "You dont have enough money";				//If not enough money
					Invoke ("DisableText", 3);
				}
			}
		}

		else if (CurrentHeli.name == "Cobra")
		{
			if (PlayerPrefs.GetInt ("Cobrastat", 0) == 1) 
			{
				text.text= "You already have this helicopter";					//If Already got heli
				Invoke ("DisableText", 3);
			} 

			else 
			{
				// Same strict check: exactly 300000 cash is not enough.
				if (PlayerPrefs.GetInt ("cash", 0) > 300000)					//if not have then buy
				{
					text.text = "You get a new helicopter";
					PlayerPrefs.SetInt ("Cobrastat", 1);
					Invoke ("DisableText", 3);
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash", 0) - 300000);
					DollarText.text = PlayerPrefs.GetInt ("cash",0).ToString()+" $";
				} 

				else 
				{
					text.text = "You dont have enough money";						//If not enough money
					Invoke ("DisableText", 3);
				}
			}
		}
		else
		{
			// Any other name cannot be bought, whatever price label it shows.
			text.text = "cant get this in beginner level";
			Invoke ("DisableText", 3);
		}
	}
		
	void DisableText()						//Clear text area
	{
		text.text = string.Empty;
	}

}
