using UnityEngine;
using UnityEngine.UI;

public partial class MenuPaintRiders : MonoBehaviour
{
	
	
	
	
	
	
	
	public virtual void LoadPrevBodyLower(int _currentCharacterInd)
	{
		if(_currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{
				
				chosenBodyLowerIndDrvMale -= 1;
				if(chosenBodyLowerIndDrvMale < 0)
				{
					chosenBodyLowerIndDrvMale = 0;
					return;
				}
				driverBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndDrvMale, chosenDrvMaleOrFemale);
				driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvMale, chosenDrvMaleOrFemale);	
				
				
				InitSliderHandleValues(driverBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
								

				txtArrows.text = "Lower " + (chosenBodyLowerIndDrvMale + 1);

			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{

				chosenBodyLowerIndDrvFemale -= 1;
				if(chosenBodyLowerIndDrvFemale < 0)
				{
					chosenBodyLowerIndDrvFemale = 0;
					return;
				}
				driverBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndDrvFemale, chosenDrvMaleOrFemale);
				driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvFemale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
				
							
				
				txtArrows.text = "Lower " + (chosenBodyLowerIndDrvFemale + 1);					
				
			}
		}
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{

				
				chosenBodyLowerIndPassMale -= 1;
				if(chosenBodyLowerIndPassMale < 0)
				{
					chosenBodyLowerIndPassMale = 0;
					return;
				}
				passengerBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndPassMale, chosenPassMaleOrFemale);
				passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassMale, chosenPassMaleOrFemale);
							
				InitSliderHandleValues(passengerBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
				txtArrows.text = "Lower " + (chosenBodyLowerIndPassMale + 1);
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				
			
				
				chosenBodyLowerIndPassFemale -= 1;
				if(chosenBodyLowerIndPassFemale < 0)
				{
					chosenBodyLowerIndPassFemale = 0;
					return;
				}
				passengerBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndPassFemale, chosenPassMaleOrFemale);
				passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassFemale, chosenPassMaleOrFemale);
								
				InitSliderHandleValues(passengerBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
				txtArrows.text = "Lower " + (chosenBodyLowerIndPassFemale + 1);	
			}
		}
#if !UNITY_IOS 
		UpdatePartNumberBtns();
#endif		
	}
	
	
	public virtual void LoadNextBodyLower(int _currentCharacterInd)
	{
		if(_currentCharacterInd == _DRIVER)
		{
			
			if(chosenDrvMaleOrFemale == _MALE)
			{


				chosenBodyLowerIndDrvMale += 1;
				
				if(chosenBodyLowerIndDrvMale > driverBodyLowerMenu.maxVariations - 1)
				{
					chosenBodyLowerIndDrvMale = driverBodyLowerMenu.maxVariations - 1;
					return;
				}
				driverBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndDrvMale, chosenDrvMaleOrFemale);
				driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvMale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
				txtArrows.text = "Lower " + (chosenBodyLowerIndDrvMale + 1);
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				chosenBodyLowerIndDrvFemale += 1;

				if(chosenBodyLowerIndDrvFemale > driverBodyLowerMenu.maxVariations - 1)
				{
					chosenBodyLowerIndDrvFemale = driverBodyLowerMenu.maxVariations - 1;
					return;
				}
				driverBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndDrvFemale, chosenDrvMaleOrFemale);
				driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvFemale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
				txtArrows.text = "Lower " + (chosenBodyLowerIndDrvFemale + 1);					
				
			}
		}
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{

				
				chosenBodyLowerIndPassMale += 1;


				if(chosenBodyLowerIndPassMale > passengerBodyLowerMenu.maxVariations - 1)
				{
					chosenBodyLowerIndPassMale = passengerBodyLowerMenu.maxVariations - 1;
					return;
				}
				passengerBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndPassMale, chosenPassMaleOrFemale);
				passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassMale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
				txtArrows.text = "Lower " + (chosenBodyLowerIndPassMale + 1);
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				
				
				chosenBodyLowerIndPassFemale += 1;

				if(chosenBodyLowerIndPassFemale > passengerBodyLowerMenu.maxVariations - 1)
				{
					chosenBodyLowerIndPassFemale = passengerBodyLowerMenu.maxVariations - 1;
					return;
				}
				passengerBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndPassFemale, chosenPassMaleOrFemale);
				passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassFemale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
				txtArrows.text = "Lower " + (chosenBodyLowerIndPassFemale + 1);		
			}
		}
#if !UNITY_IOS 
		UpdatePartNumberBtns();
#endif		
	}
	
	
	public virtual void LoadPrevBodySocks(int _currentCharacterInd)
	{
		if(_currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{
				
				chosenBodySocksIndDrvMale -= 1;
				if(chosenBodySocksIndDrvMale < 0)
				{
					chosenBodySocksIndDrvMale = 0;
					return;
				}
				driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvMale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
				
				if(chosenBodySocksIndDrvMale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndDrvMale;
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				
				chosenBodySocksIndDrvFemale -= 1;
				if(chosenBodySocksIndDrvFemale < 0)
				{
					chosenBodySocksIndDrvFemale = 0;
					return;
				}
				driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvFemale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
				
				if(chosenBodySocksIndDrvFemale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndDrvFemale;
			}
		}
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{
				chosenBodySocksIndPassMale -= 1;
				if(chosenBodySocksIndPassMale < 0)
				{
					chosenBodySocksIndPassMale = 0;
					return;
				}
				passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassMale, chosenPassMaleOrFemale);
				InitSliderHandleValues(passengerBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
				
				if(chosenBodySocksIndPassMale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndPassMale;
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				chosenBodySocksIndPassFemale -= 1;
				if(chosenBodySocksIndPassFemale < 0)
				{
					chosenBodySocksIndPassFemale = 0;
					return;
				}
				passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassFemale, chosenPassMaleOrFemale);
				InitSliderHandleValues(passengerBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
								
				if(chosenBodySocksIndPassFemale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndPassFemale;
			}
		}
#if !UNITY_IOS 
		UpdatePartNumberBtns();
#endif		
	}
	
	
	public virtual void LoadNextBodySocks(int _currentCharacterInd)
	{
		if(_currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{

				
				chosenBodySocksIndDrvMale += 1;
				
				if(chosenBodySocksIndDrvMale > driverBodySocksMenu.maxVariations - 1)
				{
					chosenBodySocksIndDrvMale = driverBodySocksMenu.maxVariations - 1;
					return;
				}
				driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvMale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
				
				if(chosenBodySocksIndDrvMale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndDrvMale;
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				
				chosenBodySocksIndDrvFemale += 1;

				if(chosenBodySocksIndDrvFemale > driverBodySocksMenu.maxVariations - 1)
				{
					chosenBodySocksIndDrvFemale = driverBodySocksMenu.maxVariations - 1;
					return;
				}
				driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvFemale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
				
				if(chosenBodySocksIndDrvFemale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndDrvFemale;
			}
		}
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{
				chosenBodySocksIndPassMale += 1;

				if(chosenBodySocksIndPassMale > passengerBodySocksMenu.maxVariations - 1)
				{
					chosenBodySocksIndPassMale = passengerBodySocksMenu.maxVariations - 1;
					return;
				}
				passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassMale, chosenPassMaleOrFemale);
				InitSliderHandleValues(passengerBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
				
				if(chosenBodySocksIndPassMale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndPassMale;
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				
				chosenBodySocksIndPassFemale += 1;

				if(chosenBodySocksIndPassFemale > passengerBodySocksMenu.maxVariations - 1)
				{
					chosenBodySocksIndPassFemale = passengerBodySocksMenu.maxVariations - 1;
					return;
				}
				passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassFemale, chosenPassMaleOrFemale);
				InitSliderHandleValues(passengerBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
				
				if(chosenBodySocksIndPassFemale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndPassFemale;
			}
		}
#if !UNITY_IOS 
		UpdatePartNumberBtns();
#endif		
	}
	
	

	
	public virtual void LoadPrevBodyShoes(int _currentCharacterInd)
	{
		if(_currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{
				
				chosenBodyShoesIndDrvMale -= 1;
				if(chosenBodyShoesIndDrvMale < 0)
				{
					chosenBodyShoesIndDrvMale = 0;
					return;
				}
				driverBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndDrvMale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverBodyShoesMenu.listRends[0].color);

				
				txtArrows.text = "Shoes " + (chosenBodyShoesIndDrvMale + 1);
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				
				chosenBodyShoesIndDrvFemale -= 1;
				
				if(chosenBodyShoesIndDrvFemale < 0)
				{
					chosenBodyShoesIndDrvFemale = 0;
					return;
				}
				driverBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndDrvFemale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverBodyShoesMenu.listRends[0].color);
				
				txtArrows.text = "Shoes " + (chosenBodyShoesIndDrvFemale + 1);
			}
		}
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{
				chosenBodyShoesIndPassMale -= 1;
				if(chosenBodyShoesIndPassMale < 0)
				{
					chosenBodyShoesIndPassMale = 0;
					return;
				}
				passengerBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndPassMale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerBodyShoesMenu.listRends[0].color);
				
				txtArrows.text = "Shoes " + (chosenBodyShoesIndPassMale + 1);
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				chosenBodyShoesIndPassFemale -= 1;
				if(chosenBodyShoesIndPassFemale < 0)
				{
					chosenBodyShoesIndPassFemale = 0;
					return;
				}
				passengerBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndPassFemale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerBodyShoesMenu.listRends[0].color);
				
				txtArrows.text = "Shoes " + (chosenBodyShoesIndPassFemale + 1);
			}
		}
#if !UNITY_IOS 
		UpdatePartNumberBtns();
#endif	
	}
	
	
	public virtual void LoadNextBodyShoes(int _currentCharacterInd)
	{
		if(_currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{

				
				chosenBodyShoesIndDrvMale += 1;
				
				if(chosenBodyShoesIndDrvMale > driverBodyShoesMenu.maxVariations - 1)
				{
					chosenBodyShoesIndDrvMale = driverBodyShoesMenu.maxVariations - 1;
					return;
				}
				driverBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndDrvMale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverBodyShoesMenu.listRends[0].color);


				txtArrows.text = "Shoes " + (chosenBodyShoesIndDrvMale + 1);
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
			
				chosenBodyShoesIndDrvFemale += 1;

				if(chosenBodyShoesIndDrvFemale > driverBodyShoesMenu.maxVariations - 1)
				{
					chosenBodyShoesIndDrvFemale = driverBodyShoesMenu.maxVariations - 1;
					return;
				}
				driverBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndDrvFemale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverBodyShoesMenu.listRends[0].color);

				
				txtArrows.text = "Shoes " + (chosenBodyShoesIndDrvFemale + 1);
			}
		}
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{
				chosenBodyShoesIndPassMale += 1;

				if(chosenBodyShoesIndPassMale > passengerBodyShoesMenu.maxVariations - 1)
				{
					chosenBodyShoesIndPassMale = passengerBodyShoesMenu.maxVariations - 1;
					return;
				}
				passengerBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndPassMale, chosenPassMaleOrFemale);

				
				InitSliderHandleValues(passengerBodyShoesMenu.listRends[0].color);

				
				txtArrows.text = "Shoes " + (chosenBodyShoesIndPassMale + 1);
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				chosenBodyShoesIndPassFemale += 1;

				if(chosenBodyShoesIndPassFemale > passengerBodyShoesMenu.maxVariations - 1)
				{
					chosenBodyShoesIndPassFemale = passengerBodyShoesMenu.maxVariations - 1;
					return;
				}
				passengerBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndPassFemale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerBodyShoesMenu.listRends[0].color);
				
				txtArrows.text = "Shoes " + (chosenBodyShoesIndPassFemale + 1);
			}
		}
#if !UNITY_IOS 
		UpdatePartNumberBtns();
#endif
	}







	
	public virtual void LoadPrevHelmet(int _currentCharacterInd)
	{

	
		if(_currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{
				
				chosenHelmetIndDrvMale -= 1;
				if(chosenHelmetIndDrvMale < 0)
				{
					chosenHelmetIndDrvMale = 0;
					return;
				}
				driverHelmetMenu.UpdateHelmet(chosenHelmetIndDrvMale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverHelmetMenu.listRends[0].color);
				
				txtArrows.text = "Helmet " + (chosenHelmetIndDrvMale + 1);
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				
				chosenHelmetIndDrvFemale -= 1;
				if(chosenHelmetIndDrvFemale < 0)
				{
					chosenHelmetIndDrvFemale = 0;
					return;
				}
				driverHelmetMenu.UpdateHelmet(chosenHelmetIndDrvFemale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverHelmetMenu.listRends[0].color);
				
				txtArrows.text = "Helmet " + (chosenHelmetIndDrvFemale + 1);
			}
		}
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{
				
				chosenHelmetIndPassMale -= 1;
				if(chosenHelmetIndPassMale < 0)
				{
					chosenHelmetIndPassMale = 0;
					return;
				}
				passengerHelmetMenu.UpdateHelmet(chosenHelmetIndPassMale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerHelmetMenu.listRends[0].color);
				
				txtArrows.text = "Helmet " + (chosenHelmetIndPassMale + 1);
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				
				chosenHelmetIndPassFemale -= 1;
				if(chosenHelmetIndPassFemale < 0)
				{
					chosenHelmetIndPassFemale = 0;
					return;
				}
				passengerHelmetMenu.UpdateHelmet(chosenHelmetIndPassFemale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerHelmetMenu.listRends[0].color);
				
				txtArrows.text = "Helmet " + (chosenHelmetIndPassFemale + 1);
			}
		}
#if !UNITY_IOS 
		UpdatePartNumberBtns();
#endif	
	}
	
	
	public virtual void LoadNextHelmet(int _currentCharacterInd)
	{

	
		if(_currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{

				
				chosenHelmetIndDrvMale += 1;
				
				if(chosenHelmetIndDrvMale > driverHelmetMenu.maxVariations - 1)
				{
					chosenHelmetIndDrvMale = driverHelmetMenu.maxVariations - 1;
					return;
				}
				driverHelmetMenu.UpdateHelmet(chosenHelmetIndDrvMale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverHelmetMenu.listRends[0].color);
				
				txtArrows.text = "Helmet " + (chosenHelmetIndDrvMale + 1);
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				
				chosenHelmetIndDrvFemale += 1;
				if(chosenHelmetIndDrvFemale > driverHelmetMenu.maxVariations - 1)
				{
					chosenHelmetIndDrvFemale = driverHelmetMenu.maxVariations - 1;
					return;
				}
				driverHelmetMenu.UpdateHelmet(chosenHelmetIndDrvFemale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverHelmetMenu.listRends[0].color);
				
				txtArrows.text = "Helmet " + (chosenHelmetIndDrvFemale + 1);
			}
		}
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{

				
				chosenHelmetIndPassMale += 1;
				if(chosenHelmetIndPassMale > passengerHelmetMenu.maxVariations - 1)
				{
					chosenHelmetIndPassMale = passengerHelmetMenu.maxVariations - 1;
					return;
				}
				passengerHelmetMenu.UpdateHelmet(chosenHelmetIndPassMale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerHelmetMenu.listRends[0].color);
				
				txtArrows.text = "Helmet " + (chosenHelmetIndPassMale + 1);
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				
				chosenHelmetIndPassFemale += 1;
				if(chosenHelmetIndPassFemale > passengerHelmetMenu.maxVariations - 1)
				{
					chosenHelmetIndPassFemale = passengerHelmetMenu.maxVariations - 1;
					return;
				}
				passengerHelmetMenu.UpdateHelmet(chosenHelmetIndPassFemale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerHelmetMenu.listRends[0].color);
				
				txtArrows.text = "Helmet " + (chosenHelmetIndPassFemale + 1);
			}
		}
#if !UNITY_IOS 
		UpdatePartNumberBtns();
#endif	
	}
	
	public virtual void LoadPrevHair(int _currentCharacterInd)
	{
		

		if(_currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{

				chosenNoHelmetHairIndDrvMale -= 1;
				if(chosenNoHelmetHairIndDrvMale < 0)
				{
					chosenNoHelmetHairIndDrvMale = 0;
					return;
				}
				driverNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndDrvMale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverNoHelmetHairMenu.listRends[0].color);
				
				txtArrows.text = "Hair " + (chosenNoHelmetHairIndDrvMale + 1);
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				
				chosenNoHelmetHairIndDrvFemale -= 1;
				if(chosenNoHelmetHairIndDrvFemale < 0)
				{
					chosenNoHelmetHairIndDrvFemale = 0;
					return;
				}
				driverNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndDrvFemale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverNoHelmetHairMenu.listRends[0].color);
				
				txtArrows.text = "Hair " + (chosenNoHelmetHairIndDrvFemale + 1);
			}
		}
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{
				chosenNoHelmetHairIndPassMale -= 1;
				if(chosenNoHelmetHairIndPassMale < 0)
				{
					chosenNoHelmetHairIndPassMale = 0;
					return;
				}
				passengerNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndPassMale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerNoHelmetHairMenu.listRends[0].color);
				
				txtArrows.text = "Hair " + (chosenNoHelmetHairIndPassMale + 1);
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				
				chosenNoHelmetHairIndPassFemale -= 1;
				if(chosenNoHelmetHairIndPassFemale < 0)
				{
					chosenNoHelmetHairIndPassFemale = 0;
					return;
				}
				passengerNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndPassFemale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerNoHelmetHairMenu.listRends[0].color);
				
				txtArrows.text = "Hair " + (chosenNoHelmetHairIndPassFemale + 1);
			}
		}
#if !UNITY_IOS 
		UpdatePartNumberBtns();
#endif	
	}
	
	
	
	public virtual void LoadPrevHat(int _currentCharacterInd)
	{
		
		if(_currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{
				
				chosenNoHelmetHatIndDrvMale -= 1;
				if(chosenNoHelmetHatIndDrvMale < 0)
				{
					chosenNoHelmetHatIndDrvMale = 0;
					return;
				}
				driverNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndDrvMale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverNoHelmetHatMenu.listRends[0].color);
				
				txtArrows.text = "Hat " + (chosenNoHelmetHatIndDrvMale + 1);
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				
				chosenNoHelmetHatIndDrvFemale -= 1;
				if(chosenNoHelmetHatIndDrvFemale < 0)
				{
					chosenNoHelmetHatIndDrvFemale = 0;
					return;
				}
				driverNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndDrvFemale, chosenDrvMaleOrFemale);
				
				InitSliderHandleValues(driverNoHelmetHatMenu.listRends[0].color);
				
				txtArrows.text = "Hat " + (chosenNoHelmetHatIndDrvFemale + 1);
			}
		}
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{
				chosenNoHelmetHatIndPassMale -= 1;
				if(chosenNoHelmetHatIndPassMale < 0)
				{
					chosenNoHelmetHatIndPassMale = 0;
					return;
				}
				passengerNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndPassMale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerNoHelmetHatMenu.listRends[0].color);
				
				txtArrows.text = "Hat " + (chosenNoHelmetHatIndPassMale + 1);
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				
				chosenNoHelmetHatIndPassFemale -= 1;
				if(chosenNoHelmetHatIndPassFemale < 0)
				{
					chosenNoHelmetHatIndPassFemale = 0;
					return;
				}
				passengerNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndPassFemale, chosenPassMaleOrFemale);
				
				InitSliderHandleValues(passengerNoHelmetHatMenu.listRends[0].color);
				
				txtArrows.text = "Hat " + (chosenNoHelmetHatIndPassFemale + 1);
			}
		}
#if !UNITY_IOS 
		UpdatePartNumberBtns();
#endif		
	}
	
	
	
}
