/*
 * Parses a comma-separated economy text asset into the gEconomy tables. LoadEconomy clears the
 * collections, then walks the text section by section. A header line names the section, the next
 * row is skipped as column headings, and each further row up to an [END] row is split on commas
 * and passed to the matching Load method. Most Load methods build a model object from cells read
 * through toInt, toFloat and toChar, which treat an empty or "-" cell as zero, and store it keyed
 * by the first columns. General and wheel settings are written into fields instead. The asset is
 * unloaded once parsing ends.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public static class cSettingsLoader
{
	private static Dictionary<string, int> ei;

    /// <summary>
    /// Expects text like "[LEVELS]", "level,exp,...", "1,100,...", "[END]": the first line sets
    /// sectionId, the heading row is skipped, and "1,100,..." goes to LoadLevels. A parse error or
    /// short row throws out of here, leaving the tables partly filled and the asset not unloaded.
    /// </summary>
    public static void LoadEconomy ( TextAsset data )
    {
		if(data == null) {
			DebugUtility.Debug.Log ("Economy data not found");
			return;
		}
		// Clearing first means a reload starts from empty tables instead of adding on top of the
		// previous load's keys; generalSettings and wheelSettings are not cleared but are
		// overwritten field by field.
		gEconomy.upgradesChip.Clear (); gEconomy.upgradesKarma.Clear (); gEconomy.upgradesSpecial.Clear (); gEconomy.researchSpeedups.Clear (); gEconomy.prizeValuesOcean.Clear ();
		gEconomy.prizeValuesJungle.Clear (); gEconomy.standardWheelSlots.Clear (); gEconomy.megaWheelSlots.Clear (); gEconomy.levels.Clear (); gEconomy.questCardsList.Clear ();

        StringReader reader = new StringReader ( data.text );

        if(reader == null) {
			DebugUtility.Debug.Log ("Economy data not readable");
			return;
		}

        string line;
        while ( ( line = reader.ReadLine() ) != null )
        {
            // Only the first field of the header line is used, so a header such as "[LEVELS],,,"
            // still matches its case.
            string[] elements = line.Split ( new[] { ',' } );
            string sectionId = elements [0];
            bool firstLine = false;

            string row = reader.ReadLine ();
            // Reads rows until [END] or the end of the text; the next outer iteration then treats
            // the following line as a new section header. A blank line between sections becomes a
            // section with id "", whose rows after the first are logged as invalid.
            while ( row != null )
            {
                string[] attributes = row.Split ( new[] { ',' } );

                // The [END] test comes before the heading skip, so a section holding only a header
                // line and [END] adds nothing and does not swallow the next section.
                if ( attributes [ 0 ] == "[END]" )
                {
                    break;
                }

                // The first row of every section is its column headings and is never parsed.
                if ( !firstLine )
                {
                    firstLine = true;
                    row = reader.ReadLine ();
                    continue;
                }

                // Split does no quoting, so no cell may contain a comma; every column index used
                // below is fixed by position.
                switch ( sectionId )
                {
                    case "[GENERAL SETTINGS]":
                        LoadGeneralSettings ( attributes );
                        break;

                    case "[CHIP UPGRADES]":
                        LoadCoinUpgrades ( attributes );
                        break;

                    case "[KARMA UPGRADES]":
                        LoadKarmaUpgrades ( attributes );
                        break;

                    case "[SPECIAL UPGRADES]":
                        LoadSpecialUpgrades ( attributes );
                        break;
        
                    case "[RESEARCH SPEEDUPS]":
                        LoadResearchSpeedups ( attributes );
                        break;
        
                    case "[PRIZE VALUES]":
                        LoadPrizeValues ( attributes );
                        break;

                    case "[WHEEL GENERAL]":
                        LoadWheelSettings ( attributes );
                        break;                        

                    case "[WHEEL GRAND]":
                        LoadStandardWheelSlots ( attributes );
                        break;

                    case "[WHEEL MEGA]":
                        LoadMegaWheelSlots ( attributes );
                        break;
                    case "[LEVELS]":
                        LoadLevels ( attributes );
                        break;
                    case "[QUEST CARDS]":
                        LoadQuestCards ( attributes );
                        break;
                    // Rows of an unknown section are logged one by one and skipped; parsing
                    // continues with the next row.
                    default:
                        DebugUtility.Debug.LogError ( "Invalid sectionId : " + sectionId );
                        break;
                }

                row = reader.ReadLine ();
            }
        }
		
		// Reached only when the whole text parsed without an exception; releases the asset through
		// Unity's Resources.UnloadAsset.
		Resources.UnloadAsset (data);
    }

    /// <summary>
    /// Reads columns 0 to 6 in order; if the section has several rows, the last row wins.
    /// </summary>
    public static void LoadGeneralSettings ( string[] elements )
    {
        gEconomy.generalSettings.defaultCoins = toInt ( elements [ 0 ] );
		gEconomy.generalSettings.defaultDollars = toInt ( elements [ 1 ] );
		gEconomy.generalSettings.maxKarma = toInt ( elements [ 2 ] );
		gEconomy.generalSettings.minKarma = toInt ( elements [ 3 ] );
		gEconomy.generalSettings.midKarma = toInt ( elements [ 4 ] );
        gEconomy.generalSettings.coinsToXP = toInt ( elements [ 5 ] ) ;
        gEconomy.generalSettings.specialToXP = toInt ( elements [ 6 ] ) ;
    }

    public static void LoadCoinUpgrades ( string[] elements )
    {
        // The key joins the first two columns, so cells "3" and "2" give "3_2". The row needs 15
        // columns, and each colour cell must be one character, empty or "-".
        string upgradeKey = elements [ 0 ] + "_" + elements [ 1 ];
  
        mUpgradeChip upgrade = new mUpgradeChip ();
        upgrade.spawnRate = toFloat ( elements [ 2 ] );
        upgrade.quality = toInt ( elements [ 3 ] );
        upgrade.prize1 = toInt ( elements [ 4 ] );
        upgrade.prize1Color = toChar ( elements [ 5 ] );
        upgrade.prize2 = toInt ( elements [ 6 ] );
        upgrade.prize2Color = toChar ( elements [ 7 ] );
        upgrade.prize3 = toInt ( elements [ 8 ] );
        upgrade.prize3Color = toChar ( elements [ 9 ] ); 
        upgrade.value1 = toFloat ( elements [ 10 ] );
        upgrade.value2 = toFloat ( elements [ 11 ] );
        upgrade.prize1Count = toInt ( elements [ 12 ] );
        upgrade.prize2Count = toInt ( elements [ 13 ] );
        upgrade.prize3Count = toInt ( elements [ 14 ] );

        gEconomy.upgradesChip.Add ( upgradeKey, upgrade );
    }
	
	/// <summary>
	/// Same key scheme as LoadCoinUpgrades; this layout has no spawnRate or quality and adds
	/// value3, so rows need 14 columns.
	/// </summary>
	public static void LoadKarmaUpgrades ( string[] elements )
    {
        string upgradeKey = elements [ 0 ] + "_" + elements [ 1 ];

        mUpgradeKarma upgrade = new mUpgradeKarma ();
        upgrade.prize1 = toInt ( elements [ 2 ] );
        upgrade.prize1Color = toChar ( elements [ 3 ] );
        upgrade.prize2 = toInt ( elements [ 4 ] );
        upgrade.prize2Color = toChar ( elements [ 5 ] );
        upgrade.prize3 = toInt ( elements [ 6 ] );
        upgrade.prize3Color = toChar ( elements [ 7 ] );
        upgrade.value1 = toFloat ( elements [ 8 ] );
        upgrade.value2 = toFloat ( elements [ 9 ] );
        upgrade.value3 = toFloat ( elements [ 10 ]);
        upgrade.prize1Count = toInt ( elements [ 11 ] );
        upgrade.prize2Count = toInt ( elements [ 12 ] );
        upgrade.prize3Count = toInt ( elements [ 13 ] );

        gEconomy.upgradesKarma.Add ( upgradeKey, upgrade );
    }

    /// <summary>
    /// Like LoadKarmaUpgrades without value3: 13 columns, keyed by the first two.
    /// </summary>
    public static void LoadSpecialUpgrades ( string[] elements )
    {
        string upgradeKey = elements [ 0 ] + "_" + elements [ 1 ];

        mUpgradeSpecial upgrade = new mUpgradeSpecial ();
        upgrade.prize1 = toInt ( elements [ 2 ] );
        upgrade.prize1Color = toChar ( elements [ 3 ] );
        upgrade.prize2 = toInt ( elements [ 4 ] );
        upgrade.prize2Color = toChar ( elements [ 5 ] );
        upgrade.prize3 = toInt ( elements [ 6 ] );
        upgrade.prize3Color = toChar ( elements [ 7 ] );
        upgrade.value1 = toFloat ( elements [ 8 ] );
        upgrade.value2 = toFloat ( elements [ 9 ] );
        upgrade.prize1Count = toInt ( elements [ 10 ] );
        upgrade.prize2Count = toInt ( elements [ 11 ] );
        upgrade.prize3Count = toInt ( elements [ 12 ] );

        gEconomy.upgradesSpecial.Add ( upgradeKey, upgrade );
    }

    public static void LoadResearchSpeedups ( string[] elements )
    {
        // Uses int.Parse directly, not toInt, so the level cell must hold a number; an empty or
        // "-" cell throws FormatException.
        int upgradeLevel = int.Parse ( elements [ 0 ] );

        mResearchSpeedup upgrade = new mResearchSpeedup ();
        upgrade.researchTime = toInt ( elements [ 1 ] );
        upgrade.dollars = toInt ( elements [ 2 ] );
        upgrade.instantCost = toInt ( elements [ 3 ] );

        gEconomy.researchSpeedups.Add ( upgradeLevel, upgrade );
    }

    public static void LoadPrizeValues ( string[] elements )
    { 
        int islandId = toInt ( elements [ 0 ] );
        string prizeId = elements [ 1 ];

        mPrizeValues prize = new mPrizeValues ();
        prize.Coins = toInt ( elements [ 2 ] );
        prize.Bucks = toInt ( elements [ 3 ] );

        // Column 0 picks the table: 0 for prizeValuesOcean, 1 for prizeValuesJungle. Rows with any
        // other island id are parsed and then dropped.
        if ( islandId == 0 )
        {
            gEconomy.prizeValuesOcean.Add ( prizeId, prize );
        }
        else if ( islandId == 1 )
        {
            gEconomy.prizeValuesJungle.Add ( prizeId, prize );
        }
    }

    public static void LoadWheelSettings ( string[] elements )
    {
        // A single value per row; several rows overwrite it, and the last one is kept.
        gEconomy.wheelSettings.spinTokenSpawnProb = toFloat ( elements [ 0 ] );
    }

    /// <summary>
    /// The grand-wheel layout has six columns and leaves winningId and winningColor unset, unlike
    /// LoadMegaWheelSlots, which reads eight.
    /// </summary>
    public static void LoadStandardWheelSlots ( string[] elements )
    {
        int slotId = toInt ( elements [ 0 ] );

        mWheelSlot   slot = new mWheelSlot ();
        slot.rewardType = toInt ( elements [ 1 ] );
        slot.quantity = toInt ( elements [ 2 ] );
        slot.probability = toFloat ( elements [ 3 ] );
        slot.startAngle = toFloat ( elements [ 4 ] );      
        slot.endAngle = toFloat ( elements [ 5 ] );

        gEconomy.standardWheelSlots.Add ( slotId, slot );
    }

    public static void LoadMegaWheelSlots ( string[] elements )
    {
        int slotId = toInt ( elements [ 0 ] );

        mWheelSlot   slot = new mWheelSlot ();
        slot.rewardType = toInt ( elements [ 1 ] );
        slot.winningId = toInt ( elements [ 2 ] );
        slot.winningColor = toChar ( elements [ 3 ] );
        slot.quantity = toInt ( elements [ 4 ] );
        slot.probability = toFloat ( elements [ 5 ] );
        slot.startAngle = toFloat ( elements [ 6 ] );
        slot.endAngle = toFloat ( elements [ 7 ] );

        gEconomy.megaWheelSlots.Add ( slotId, slot );
    }

    public static void LoadLevels ( string[] elements )
    {
        int level = toInt ( elements [ 0 ] );

        mLevel levelData = new mLevel ();
		levelData.exp = toInt ( elements [ 1 ] );
		levelData.specialSpawnProbability = toFloat ( elements [ 2 ]);
		levelData.coinRegenOffline = toInt ( elements [ 3 ]);
		levelData.coinRegenLimit = toInt ( elements [ 4 ]);
        // PrizeDropRate goes through toInt, so its cell must be an integer; a decimal such as
        // "0.5" throws FormatException.
        levelData.PrizeDropRate = toInt( elements[5]);

        gEconomy.levels.Add ( level, levelData );
    }

    /// <summary>
    /// Empty or "-" cells become 0. Parsing uses the invariant culture, so "0.25" reads as 0.25
    /// even where the device locale writes decimals with a comma.
    /// </summary>
    static float toFloat ( string val )
    {
        if ( val.Length == 0 || val == "-" )
        {
            return 0.0f;
        }

        return float.Parse ( val, System.Globalization.CultureInfo.InvariantCulture );
    }

    /// <summary>
    /// Same blank rule as toFloat; only the exact cell "-" counts as blank, so "-5" still parses to
    /// -5. Unlike toFloat, this parses with the current culture.
    /// </summary>
    static int toInt ( string val )
    {
        if ( val.Length == 0 || val == "-" )
        {
            return 0;
        }

        return int.Parse ( val );
    }

    /// <summary>
    /// Convert.ToChar accepts only a one-character string, so a cell like "RB" throws
    /// FormatException; blank cells become the null character.
    /// </summary>
    static char toChar ( string val )
    {
        if ( val.Length == 0 || val == "-" )
        {
            return '\0';
        }

        return Convert.ToChar ( val );
    }

    /// <summary>
    /// Reads 61 columns: the card id, then 12 cells of five fields each, so cell i uses columns
    /// 5*i+1 to 5*i+5 (cell 2 reads columns 11 to 15). Fields are written straight into the new
    /// array's elements, which works only when mQuestCell is a value type.
    /// </summary>
    public static void LoadQuestCards ( string[] elements )
    {
        mQuestCard card = new mQuestCard ();

        card.id = toInt ( elements [ 0 ] );
        // Exactly 12 cells; a row with fewer than 61 columns throws IndexOutOfRangeException
        // partway through.
        card.cellsList = new mQuestCell[12];
      
        card.cellsList[0].type = toInt ( elements [ 1 ] );
        card.cellsList[0].key = toInt ( elements [ 2 ] );
        card.cellsList[0].prizeId = toInt ( elements [ 3 ] );
        // Cell colours here are read as integers with toInt, unlike the upgrade tables, which read
        // colours with toChar.
        card.cellsList[0].prizeColor = toInt ( elements [ 4 ] );
        card.cellsList[0].quantity = toInt ( elements [ 5 ] );

        card.cellsList[1].type = toInt ( elements [ 6 ] );
        card.cellsList[1].key = toInt ( elements [ 7 ] );
        card.cellsList[1].prizeId = toInt ( elements [ 8 ] );
        card.cellsList[1].prizeColor = toInt ( elements [ 9 ] );
        card.cellsList[1].quantity = toInt ( elements [ 10 ] );

        card.cellsList[2].type = toInt ( elements [ 11 ] );
        card.cellsList[2].key = toInt ( elements [ 12 ] );
        card.cellsList[2].prizeId = toInt ( elements [ 13 ] );
        card.cellsList[2].prizeColor = toInt ( elements [ 14 ] );
        card.cellsList[2].quantity = toInt ( elements [ 15 ] );

        card.cellsList[3].type = toInt ( elements [ 16 ] );
        card.cellsList[3].key = toInt ( elements [ 17 ] );
        card.cellsList[3].prizeId = toInt ( elements [ 18 ] );
        card.cellsList[3].prizeColor = toInt ( elements [ 19 ] );
        card.cellsList[3].quantity = toInt ( elements [ 20 ] );

        card.cellsList[4].type = toInt ( elements [ 21 ] );
        card.cellsList[4].key = toInt ( elements [ 22 ] );
        card.cellsList[4].prizeId = toInt ( elements [ 23 ] );
        card.cellsList[4].prizeColor = toInt ( elements [ 24 ] );
        card.cellsList[4].quantity = toInt ( elements [ 25 ] );

        card.cellsList[5].type = toInt ( elements [ 26 ] );
        card.cellsList[5].key = toInt ( elements [ 27 ] );
        card.cellsList[5].prizeId = toInt ( elements [ 28 ] );
        card.cellsList[5].prizeColor = toInt ( elements [ 29 ] );
        card.cellsList[5].quantity = toInt ( elements [ 30 ] );

        card.cellsList[6].type = toInt ( elements [ 31 ] );
        card.cellsList[6].key = toInt ( elements [ 32 ] );
        card.cellsList[6].prizeId = toInt ( elements [ 33 ] );
        card.cellsList[6].prizeColor = toInt ( elements [ 34 ] );
        card.cellsList[6].quantity = toInt ( elements [ 35 ] );

        card.cellsList[7].type = toInt ( elements [ 36 ] );
        card.cellsList[7].key = toInt ( elements [ 37 ] );
        card.cellsList[7].prizeId = toInt ( elements [ 38 ] );
        card.cellsList[7].prizeColor = toInt ( elements [ 39 ] );
        card.cellsList[7].quantity = toInt ( elements [ 40 ] );

        card.cellsList[8].type = toInt ( elements [ 41 ] );
        card.cellsList[8].key = toInt ( elements [ 42 ] );
        card.cellsList[8].prizeId = toInt ( elements [ 43 ] );
        card.cellsList[8].prizeColor = toInt ( elements [ 44 ] );
        card.cellsList[8].quantity = toInt ( elements [ 45 ] );

        card.cellsList[9].type = toInt ( elements [ 46 ] );
        card.cellsList[9].key = toInt ( elements [ 47 ] );
        card.cellsList[9].prizeId = toInt ( elements [ 48 ] );
        card.cellsList[9].prizeColor = toInt ( elements [ 49 ] );
        card.cellsList[9].quantity = toInt ( elements [ 50 ] );

        card.cellsList[10].type = toInt ( elements [ 51 ] );
        card.cellsList[10].key = toInt ( elements [ 52 ] );
        card.cellsList[10].prizeId = toInt ( elements [ 53 ] );
        card.cellsList[10].prizeColor = toInt ( elements [ 54 ] );
        card.cellsList[10].quantity = toInt ( elements [ 55 ] );

        card.cellsList[11].type = toInt ( elements [ 56 ] );
        card.cellsList[11].key = toInt ( elements [ 57 ] );
        card.cellsList[11].prizeId = toInt ( elements [ 58 ] );
        card.cellsList[11].prizeColor = toInt ( elements [ 59 ] );
        card.cellsList[11].quantity = toInt ( elements [ 60 ] );

        // The card is stored only after all 12 cells parse, so a failing row adds nothing to
        // questCardsList.
        gEconomy.questCardsList.Add ( card.id, card );
    }
}
