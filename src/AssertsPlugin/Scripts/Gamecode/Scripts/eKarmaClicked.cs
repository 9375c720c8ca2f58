/*
 * Handles a tap on the karma button. It reads the karma type of the current table and launches the
 * matching power, unless that power is already running. It then logs an analytics event naming the
 * power and bucketing the karma fill level. Finally it resets the karma meter and hides the tap
 * prompt.
 */
using UnityEngine;

public class eKarmaClicked : MonoBehaviour {	
	
	void OnClick(){
		
		string karmaPowerType = string.Empty;
		int currentTableKarmaId = cTableCurrentKarmas.GetKarmaTypeForCurrentTable();
		
		if (!isPowerUpActive(currentTableKarmaId)) 
		{
			// Branches are tested in order, so if values from the ocean and jungle enums coincide,
			// the first matching branch wins. An id that matches no branch leaves the name empty,
			// but karma is still logged and reset.
			if(currentTableKarmaId == (int)cTable.eOceanKarma.CANNON) {
				//cannon
				karmaPowerType = "CoinCannon";
				cTableCannon.Launch();
			} else if(currentTableKarmaId == 1) {
				//shields
				karmaPowerType = "CoinShield";
				cTableShields.LaunchShields();
			} else if(currentTableKarmaId == (int)cTable.eOceanKarma.MEGA_DOZER) {
				//mega dozer
				karmaPowerType = "MegaDozer";
				cTable.DoMegaDozer();								
			} else if(currentTableKarmaId == (int)cTable.eJungleKarma.QUAKE) {
				//coin quake
				karmaPowerType = "CoinQuake";
				cTable.DoCoinQuake();			
			} else if(currentTableKarmaId == (int)cTable.eJungleKarma.TORNADO) {
				//tornad
				karmaPowerType = "Tornado";
				cTable.DoTornado();				
			} else if(currentTableKarmaId == (int)cTable.eJungleKarma.PIGME) {
				//pigmy
				karmaPowerType = "PigmyAmbush";
				cTable.DoPigme();
			} else if(currentTableKarmaId == (int)cTable.eJungleKarma.JUNGLE_FENCE) {
				//jungle fence
				karmaPowerType = "JungleFence";
				cTable.DoFence();
			} else if(currentTableKarmaId == (int)cTable.eJungleKarma.MONKEY_MEGA_DOZER) {
				// monkey dozer
				karmaPowerType = "MonkeyMegaDozer";
				cTable.ActivateAngryMonkeyMegaDozer();			
			} else if(currentTableKarmaId == (int)cTable.eJungleKarma.MONKEY_DRUMS) {
				//monkey drum
				karmaPowerType = "MonkeyDrum";
				JungleTreeDoor.OpenDoor();
				cTable.DoMonkeyDrum();
			} else if(currentTableKarmaId == (int)cTable.eJungleKarma.SPIRIT_CALL) {
				//spirit call
				karmaPowerType = "SpiritCall";
				cTable.DoSpirt();
			}						
		
			
			float karmaAmount = cTableCurrentKarmas.GetKarmaFillForCurrentTable();
			// Buckets the fill for analytics. For example, with maxKarma 100 and midKarma 50, a
			// fill of 70 reports Karma Mid and a fill of 30 reports Karma Min.
			if(karmaAmount >= gEconomy.generalSettings.maxKarma) {
				cAnalyticsInterface.PlayAreaPU(karmaPowerType, "Karma Max");
			} else if(karmaAmount >= gEconomy.generalSettings.midKarma) {
				cAnalyticsInterface.PlayAreaPU(karmaPowerType, "Karma Mid");
			} else {
				cAnalyticsInterface.PlayAreaPU(karmaPowerType, "Karma Min");
			}
			
			cHud.ResetKarma();
			cHud.DisableTapHere();
		}
	}
		
	/// <summary>
	/// Reports whether the given power is already running. Types with no check here return false,
	/// so they can always be launched.
	/// </summary>
	public static bool isPowerUpActive(int karmaType)
	{
		if(karmaType == 1)
			return cTable.isShieldActive();
		
		else if(karmaType == (int)cTable.eOceanKarma.MEGA_DOZER)
			return cTable.isMegaDozerActive();
		
		else if(karmaType == (int)cTable.eJungleKarma.TORNADO)
			return cTable.isTornadoActive();
		else if(karmaType == (int)cTable.eOceanKarma.CANNON)
			return cTable.isCannonActive();
		else if(karmaType == (int)cTable.eJungleKarma.QUAKE)
			return cTable.isQuakeOn();
		
		return false;		
	}	
}
