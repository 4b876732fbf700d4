/*
 * Lets the player browse the five buses in CarsArray one at a time, buy the locked ones with coins
 * and pick one to drive. Only one bus is shown at a time, and leftButton, rightButton and goButton
 * find the current one by checking which entry is active. Bus 0 is free. Bus n (1 to 4) counts as
 * owned once "carpurchased" + n is at least 1; until then, PurchaseButtons[n - 1] takes the place
 * of the Go button. goButton saves the chosen index as "car", which the gameplay scene's Awake
 * reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class GarageUpdation : MonoBehaviour
{
	public AudioSource Asource;
	public AudioClip Aclip;

 
	public GameObject[] CarsArray;
	public GameObject LeftButton;
	public GameObject RightButton;
	/// <summary>
	/// The loops touch entries 0 to 4, so five are needed; entry n - 1 buys bus n.
	/// </summary>
	public GameObject[] PurchaseButtons;
	public GameObject GoButton;
	public GameObject NotEnoughPrice;

	public GameObject Garage;
	public GameObject ModePanel;

	void OnEnable()
	{
		// Every enable resets the view to bus 0, with only the Right and Go buttons shown,
		// whatever bus was showing before.
		NotEnoughPrice.SetActive(false); 
		CarsArray[0].SetActive(true);
		LeftButton.SetActive(false);
		RightButton.SetActive(true);



		GoButton.SetActive(true);
		for (int i = 0; i <= 4; i++)
		{
			PurchaseButtons[i].SetActive(false);
		}

		for (int i = 1; i < CarsArray.Length; i++)
		{ 
			CarsArray[i].SetActive(false);
		}
	}

	public void leftButton()
	{
		Asource.PlayOneShot(Aclip);

		// Checks buses from index 1 upward and moves the first active one a step left; on bus 0
		// nothing matches and only the click sound plays.
		if (CarsArray[1].activeInHierarchy == true)
		{
			CarsArray[0].SetActive(true);
			CarsArray[1].SetActive(false); 
			LeftButton.SetActive(false);
			RightButton.SetActive(true);
			GoButton.SetActive(true);
			PurchaseButtons[0].SetActive(false);
			PurchaseButtons[1].SetActive(false);
			PurchaseButtons[2].SetActive(false);
			PurchaseButtons[3].SetActive(false);
			PurchaseButtons[4].SetActive(false); 
			
		}
		else if (CarsArray[2].activeInHierarchy == true)
		{
			CarsArray[1].SetActive(true);
			CarsArray[2].SetActive(false);
			LeftButton.SetActive(true);
			RightButton.SetActive(true);
			 
			PurchaseButtons[1].SetActive(false);
			PurchaseButtons[2].SetActive(false);
			PurchaseButtons[3].SetActive(false);
			PurchaseButtons[4].SetActive(false);

			if (PlayerPrefs.GetInt("carpurchased1", 0) >= 1)
			{
				GoButton.SetActive(true);
				PurchaseButtons[0].SetActive(false);
			}
			else
			{
				GoButton.SetActive(false);
				PurchaseButtons[0].SetActive(true);
			}

		}
		else if (CarsArray[3].activeInHierarchy == true)
		{
			CarsArray[2].SetActive(true);
			CarsArray[3].SetActive(false);

			LeftButton.SetActive(true);
			RightButton.SetActive(true);
			PurchaseButtons[0].SetActive(false);
			PurchaseButtons[2].SetActive(false);
			PurchaseButtons[3].SetActive(false);
			PurchaseButtons[4].SetActive(false);

			if (PlayerPrefs.GetInt("carpurchased2", 0) >= 1)
			{
				GoButton.SetActive(true);
				PurchaseButtons[1].SetActive(false);
			}
			else
			{
				GoButton.SetActive(false);
				PurchaseButtons[1].SetActive(true);
			}
		}

		else if (CarsArray[4].activeInHierarchy == true)
		{
			CarsArray[3].SetActive(true);
			CarsArray[4].SetActive(false);

			LeftButton.SetActive(true);
			RightButton.SetActive(true);
			PurchaseButtons[0].SetActive(false);
			PurchaseButtons[1].SetActive(false);
			PurchaseButtons[3].SetActive(false);
			PurchaseButtons[4].SetActive(false);

			if (PlayerPrefs.GetInt("carpurchased3", 0) >= 1)
			{
				GoButton.SetActive(true);
				PurchaseButtons[2].SetActive(false);
			}
			else
			{
				GoButton.SetActive(false);
				PurchaseButtons[2].SetActive(true);
			}
		}





	}

	public void rightButton()
	{
		Asource.PlayOneShot(Aclip);
		// There is no branch for bus 4; the right button is hidden on the last bus.
		if (CarsArray[0].activeInHierarchy == true)
		{
			CarsArray[1].SetActive(true);
			CarsArray[0].SetActive(false);

			LeftButton.SetActive(true);
			RightButton.SetActive(true);
			PurchaseButtons[1].SetActive(false);
			PurchaseButtons[2].SetActive(false);
			PurchaseButtons[3].SetActive(false);
			PurchaseButtons[4].SetActive(false);

			if (PlayerPrefs.GetInt("carpurchased1", 0) >= 1)
			{
				GoButton.SetActive(true);
				PurchaseButtons[0].SetActive(false);
			}
			else
			{
				GoButton.SetActive(false);
				PurchaseButtons[0].SetActive(true);
			}
		}
		else if (CarsArray[1].activeInHierarchy == true)
		{
			CarsArray[2].SetActive(true);
			CarsArray[1].SetActive(false);

			LeftButton.SetActive(true);
			RightButton.SetActive(true);
			PurchaseButtons[0].SetActive(false);
			PurchaseButtons[2].SetActive(false);
			PurchaseButtons[3].SetActive(false);
			PurchaseButtons[4].SetActive(false);

			if (PlayerPrefs.GetInt("carpurchased2", 0) >= 1)
			{
				GoButton.SetActive(true);
				PurchaseButtons[1].SetActive(false);
			}
			else
			{
				GoButton.SetActive(false);
				PurchaseButtons[1].SetActive(true);
			}
		}
		else if (CarsArray[2].activeInHierarchy == true)
		{
			CarsArray[3].SetActive(true);
			CarsArray[2].SetActive(false);

			LeftButton.SetActive(true);
			RightButton.SetActive(true);
			PurchaseButtons[0].SetActive(false);
			PurchaseButtons[1].SetActive(false);
			PurchaseButtons[3].SetActive(false);
			PurchaseButtons[4].SetActive(false);

			if (PlayerPrefs.GetInt("carpurchased3", 0) >= 1)
			{
				GoButton.SetActive(true);
				PurchaseButtons[2].SetActive(false);
			}
			else
			{
				GoButton.SetActive(false);
				PurchaseButtons[2].SetActive(true);
			}
		}

		else if (CarsArray[3].activeInHierarchy == true)
		{
			CarsArray[4].SetActive(true);
			CarsArray[3].SetActive(false);

			LeftButton.SetActive(true);
			RightButton.SetActive(false);
			PurchaseButtons[0].SetActive(false);
			PurchaseButtons[1].SetActive(false);
			PurchaseButtons[2].SetActive(false);
			PurchaseButtons[4].SetActive(false);

			if (PlayerPrefs.GetInt("carpurchased4", 0) >= 1)
			{
				GoButton.SetActive(true);
				PurchaseButtons[3].SetActive(false);
			}
			else
			{
				GoButton.SetActive(false);
				PurchaseButtons[3].SetActive(true);
			}
		}
	}

	public void PurchaseFunction(int ButtonNumber)
	{
		Asource.PlayOneShot(Aclip);
		// The price is ButtonNumber × 5000, so bus 3 costs 15000 coins. ButtonNumber must be 1 to
		// 4 to match the "carpurchased" keys and PurchaseButtons[ButtonNumber - 1].
		if (PlayerPrefs.GetInt("coins", 0) >= ButtonNumber * 5000)
		{
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) - ButtonNumber * 5000);
			// The flag only has to be at least 1 for the browse methods to show Go instead of the
			// purchase button.
			PlayerPrefs.SetInt("carpurchased" + ButtonNumber, 1);
			PurchaseButtons[ButtonNumber - 1].SetActive(false);
			GoButton.SetActive(true);
		}
		else
		{
			// With too few coins, the garage and all buses are hidden and the not-enough-coins
			// panel is shown; GameManagerMM.BackButton leads from it back to the garage.
			Garage.SetActive(false);
			NotEnoughPrice.SetActive(true);

			for (int i = 0; i <= 4; i++)
				CarsArray[i].SetActive(false);
		}
	}

	public void goButton()
	{
		Asource.PlayOneShot(Aclip);
		// Every active entry writes "car", so with one bus shown the saved index is that bus, and
		// GameManagerGP.Awake turns on the same index.
		for (int i = 0; i <= 4; i++)
		{
			if (CarsArray[i].activeInHierarchy == true)
			{
				PlayerPrefs.SetInt("car", i);
			}
		}
		Garage.SetActive(false);
		ModePanel.SetActive(true);

		// Hides all five buses once the choice is saved.
		for (int i = 0; i <= 4; i++)
			CarsArray[i].SetActive(false);
	}
}
