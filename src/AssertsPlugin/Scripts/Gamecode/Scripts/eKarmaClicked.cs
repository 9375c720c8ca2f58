using UnityEngine;

public class eKarmaClicked : MonoBehaviour {	
	
	void OnClick(){
		
		string karmaPowerType = string.Empty;
		int karmaType = 0;
		int currentTableKarmaId = cTableCurrentKarmas.GetKarmaTypeForCurrentTable();
		
		if (!isPowerUpActive(currentTableKarmaId)) 
		{
			if(currentTableKarmaId == 4) {
				//cannon
				{
					karmaPowerType = "CoinCannon";
					karmaType = 4;
				}
				cTableCannon.Launch();
			} else if(currentTableKarmaId == 1) {
				//shields
				karmaPowerType = "CoinShield";
				karmaType = 1;
				cTableShields.LaunchShields();
			} else if(currentTableKarmaId == 3) {
				//mega dozer
				karmaPowerType = "MegaDozer";
				karmaType = 3;
				cTable.DoMegaDozer();								
			} else if(currentTableKarmaId == 2) {
				//coin quake
				karmaPowerType = "CoinQuake";
				karmaType = 2;
				cTable.DoCoinQuake();			
			} else if(currentTableKarmaId == 5) {
				//tornad
				karmaPowerType = "Tornado";
				karmaType = 5;
				cTable.DoTornado();				
			} else if(currentTableKarmaId == 7) {
				//pigmy
				karmaPowerType = "PigmyAmbush";
				karmaType = 7;
				cTable.DoPigme();
			} else if(currentTableKarmaId == 9) {
				//jungle fence
				karmaPowerType = "JungleFence";
				karmaType = 9;
				cTable.DoFence();
			} else if(currentTableKarmaId == 8) {
				// monkey dozer
				karmaPowerType = "MonkeyMegaDozer";
				karmaType = 8;
				cTable.ActivateAngryMonkeyMegaDozer();			
			} else if(currentTableKarmaId == 6) {
				//monkey drum
				karmaPowerType = "MonkeyDrum";
				karmaType = 6;
				JungleTreeDoor.OpenDoor();
				cTable.DoMonkeyDrum();
			} else if(currentTableKarmaId == 10) {
				//spirit call
				karmaPowerType = "SpiritCall";
				karmaType = 10;
				cTable.DoSpirt();
			}						
		
			
			float karmaAmount = cTableCurrentKarmas.GetKarmaFillForCurrentTable();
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
		
	public static bool isPowerUpActive(int KarmaType)
	{
		if(KarmaType == 1)
			return cTable.isShieldActive();
		
		else if(KarmaType == 3)
			return cTable.isMegaDozerActive();
		
		else if(KarmaType == 5)
			return cTable.isTornadoActive();
		else if(KarmaType == 4)
			return cTable.isCannonActive();
		else if(KarmaType == 2)
			return cTable.isQuakeOn();
		
		return false;		
	}	
}
