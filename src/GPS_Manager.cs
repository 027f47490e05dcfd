/*
 * Records progress and reports it to game services once a level ends. Both methods read the
 * current level from AppManager's static getters. setLevelScoreAndAchievments marks milestone
 * levels as completed in PlayerPrefs and unlocks an achievement chosen by level and unlock
 * counter. setLeaderBoards picks a leaderboard family from the name of the loaded scene and posts
 * the level's highest score to that level's board. The class holds no fields, so neither method
 * depends on the other having run first, and each swallows UnityException.
 */
using UnityEngine;
using Car3DParking.GameLogic;

/// <summary>
/// Plain class with no MonoBehaviour base and no state, so callers create it with new and any
/// instance behaves the same; every input comes from AppManager, Application and
/// GameManager.Instance at call time.
/// </summary>
public class GPS_Manager  {

	
	/// <summary>
	/// Acts only on levels 3, 5, 10, 15, 20 and 25; any other level returns without touching
	/// PlayerPrefs or achievements. For each milestone it first writes the completion flag, then
	/// unlocks at most one achievement.
	/// </summary>
	public void setLevelScoreAndAchievments(){

		// The whole body sits in a try whose catch for UnityException is empty, so a Unity failure
		// partway through is silently dropped. Any PlayerPrefs.SetInt that already ran stays
		// written even if the unlock after it throws. Exceptions of other types are not caught and
		// reach the caller.
		try{
			// getCurrentLevel() is read again in every else-if test rather than stored once, so
			// each comparison uses whatever AppManager returns at that moment.
			if(AppManager.getCurrentLevel() == 3){
				// The key is the park mode, then "_Level_", then the level number. For level 3
				// this is "<mode>_Level_3", set to 1. Because the mode is part of the key,
				// finishing the same level in two modes writes two separate flags. Writing 1 again
				// on a replay leaves the value unchanged.
				PlayerPrefs.SetInt(AppManager.getParkMode()+"_Level_"+AppManager.getCurrentLevel(), 1);
				// Level 3 has a single achievement, unlocked whatever
				// getModesLevelsUnlockCounter() returns, unlike the later milestones.
				GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL3_ID");
			}else if(AppManager.getCurrentLevel() == 5){
				// Same completion flag as level 3, written before the mode counter is checked. The
				// flag is therefore saved even when the counter matches none of the cases below.
				PlayerPrefs.SetInt(AppManager.getParkMode()+"_Level_"+AppManager.getCurrentLevel(), 1);
				// getModesLevelsUnlockCounter() picks which of four achievements applies, for
				// values 1 to 4 only. A counter of 0, a negative value or anything above 4 unlocks
				// nothing for this level, though the flag above is already set.
				if(AppManager.getModesLevelsUnlockCounter() == 1){		
					// Counter 1 unlocks the first-mode variant for level 5. Each following branch
					// swaps only the mode suffix in the ID.
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL5_MODE1_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 2){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL5_MODE2_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 3){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL5_MODE3_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 4){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL5_MODE4_ID");
				}
			}else if(AppManager.getCurrentLevel() == 10){
				// Level 10 follows the level 5 pattern: flag first, then one achievement by
				// counter.
				PlayerPrefs.SetInt(AppManager.getParkMode()+"_Level_"+AppManager.getCurrentLevel(), 1);
				// Example: with the counter at 2, the flag "<mode>_Level_10" becomes 1 and only
				// ACHIEVEMENT_LEVEL10_MODE2_ID is unlocked. Counter 1 would instead unlock the
				// MODE1 ID.
				if(AppManager.getModesLevelsUnlockCounter() == 1){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL10_MODE1_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 2){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL10_MODE2_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 3){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL10_MODE3_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 4){	
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL10_MODE4_ID");
				}
			}else if(AppManager.getCurrentLevel() == 15){
				// Level 15 writes its flag the same way. The level number in the key comes from
				// getCurrentLevel(), so it reads "_Level_15".
				PlayerPrefs.SetInt(AppManager.getParkMode()+"_Level_"+AppManager.getCurrentLevel(), 1);
				// Example: level 15 with counter 3 skips the first two tests and unlocks
				// ACHIEVEMENT_LEVEL15_MODE3_ID. The counter is read again for each test.
				if(AppManager.getModesLevelsUnlockCounter() == 1){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL15_MODE1_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 2){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL15_MODE2_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 3){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL15_MODE3_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 4){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL15_MODE4_ID");
				}
			}else if(AppManager.getCurrentLevel() == 20){
				// Level 20 uses the same flag-then-achievement order as the other milestones.
				PlayerPrefs.SetInt(AppManager.getParkMode()+"_Level_"+AppManager.getCurrentLevel(), 1);
				// As with the earlier milestones, only counter values 1 to 4 map to an achievement
				// ID.
				if(AppManager.getModesLevelsUnlockCounter() == 1){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL20_MODE1_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 2){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL20_MODE2_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 3){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL20_MODE3_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 4){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL20_MODE4_ID");
				}
			}else if(AppManager.getCurrentLevel() == 25){
				// Level 25 is the last milestone handled. Levels between milestones, such as 7 or
				// 24, match no branch and record nothing here.
				PlayerPrefs.SetInt(AppManager.getParkMode()+"_Level_"+AppManager.getCurrentLevel(), 1);
				// The final counter check, with the same four-way mapping. Its closing branch ends
				// the chain, after which the empty UnityException handler follows.
				if(AppManager.getModesLevelsUnlockCounter() == 1){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL25_MODE1_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 2){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL25_MODE2_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 3){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL25_MODE3_ID");
				}else if(AppManager.getModesLevelsUnlockCounter() == 4){		
					GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_LEVEL25_MODE4_ID");
				}
			}

		} catch (UnityException) {
		}
	}
	/// <summary>
	/// Posts AppManager.getLevelHighestScore() to one leaderboard chosen in two steps. The loaded
	/// scene's name selects the Blocks, Cars, Cones or Plaza family, then the current level, 1 to
	/// 25, selects the board within it. Nothing is written to PlayerPrefs here.
	/// </summary>
	public void setLeaderBoards(){
	

	// As in the achievement method, an empty catch discards UnityException, so a failed post ends
	// the method quietly. Other exception types propagate.
	try{
		// Application.loadedLevelName is the active scene's name. It is compared with string
		// Equals, which is exact and case-sensitive, against values held on AppManager. The
		// branches are tested in order and the first match wins; a scene matching none of the four
		// posts nothing.
		if(Application.loadedLevelName.Equals(AppManager.Blocks_Value)){
			// Each case maps a level number to a board ID with the same number. A level outside 1
			// to 25 has no case and no default, so nothing is posted.
			switch(AppManager.getCurrentLevel()){
				case 1:
					// The score posted is whatever getLevelHighestScore() returns at this moment,
					// not a value passed in. Callers that want a new best posted must update
					// AppManager before calling.
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL1_ID",AppManager.getLevelHighestScore ());
				// Each case ends with break, so exactly one board receives the score per call.
				break;
				case 2:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL2_ID",AppManager.getLevelHighestScore ());
				break;
				case 3:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL3_ID",AppManager.getLevelHighestScore ());
				break;
				case 4:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL4_ID",AppManager.getLevelHighestScore ());
				break;
				case 5:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL5_ID",AppManager.getLevelHighestScore ());
				break;
				case 6:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL6_ID",AppManager.getLevelHighestScore ());
				break;
				case 7:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL7_ID",AppManager.getLevelHighestScore ());
				break;
				case 8:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL8_ID",AppManager.getLevelHighestScore ());
				break;
				case 9:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL9_ID",AppManager.getLevelHighestScore ());
				break;
				case 10:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL10_ID",AppManager.getLevelHighestScore ());
				break;
				case 11:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL11_ID",AppManager.getLevelHighestScore ());
				break;
				case 12:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL12_ID",AppManager.getLevelHighestScore ());
				break;
				case 13:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL13_ID",AppManager.getLevelHighestScore ());
				break;
				case 14:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL14_ID",AppManager.getLevelHighestScore ());
				break;
				case 15:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL15_ID",AppManager.getLevelHighestScore ());
				break;
				case 16:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL16_ID",AppManager.getLevelHighestScore ());
				break;
				case 17:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL17_ID",AppManager.getLevelHighestScore ());
				break;
				case 18:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL18_ID",AppManager.getLevelHighestScore ());
				break;
				case 19:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL19_ID",AppManager.getLevelHighestScore ());
				break;
				case 20:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL20_ID",AppManager.getLevelHighestScore ());
				break;
				case 21:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL21_ID",AppManager.getLevelHighestScore ());
				break;
				case 22:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL22_ID",AppManager.getLevelHighestScore ());
				break;
				case 23:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL23_ID",AppManager.getLevelHighestScore ());
				break;
				case 24:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL24_ID",AppManager.getLevelHighestScore ());
				break;
				case 25:
					// Level 25 is the highest Blocks board. Adding levels means adding cases here
					// and in the other three switches.
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_BLOCKS_LEVEL25_ID",AppManager.getLevelHighestScore ());
				break;
			}
		}else if(Application.loadedLevelName.Equals(AppManager.Cars_Value)){
			// Example: in a Cars scene at level 8, only LEADERBOARD_CARS_LEVEL8_ID receives the
			// current highest score.
			switch(AppManager.getCurrentLevel()){
					case 1:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL1_ID",AppManager.getLevelHighestScore ());
					break;
					case 2:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL2_ID",AppManager.getLevelHighestScore ());
					break;
					case 3:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL3_ID",AppManager.getLevelHighestScore ());
					break;
					case 4:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL4_ID",AppManager.getLevelHighestScore ());
					break;
					case 5:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL5_ID",AppManager.getLevelHighestScore ());
					break;
					case 6:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL6_ID",AppManager.getLevelHighestScore ());
					break;
					case 7:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL7_ID",AppManager.getLevelHighestScore ());
					break;
					case 8:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL8_ID",AppManager.getLevelHighestScore ());
					break;
					case 9:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL9_ID",AppManager.getLevelHighestScore ());
					break;
					case 10:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL10_ID",AppManager.getLevelHighestScore ());
					break;
					case 11:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL11_ID",AppManager.getLevelHighestScore ());
					break;
					case 12:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL12_ID",AppManager.getLevelHighestScore ());
					break;
					case 13:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL13_ID",AppManager.getLevelHighestScore ());
					break;
					case 14:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL14_ID",AppManager.getLevelHighestScore ());
					break;
					case 15:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL15_ID",AppManager.getLevelHighestScore ());
					break;
					case 16:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL16_ID",AppManager.getLevelHighestScore ());
					break;
					case 17:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL17_ID",AppManager.getLevelHighestScore ());
					break;
					case 18:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL18_ID",AppManager.getLevelHighestScore ());
					break;
					case 19:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL19_ID",AppManager.getLevelHighestScore ());
					break;
					case 20:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL20_ID",AppManager.getLevelHighestScore ());
					break;
					case 21:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL21_ID",AppManager.getLevelHighestScore ());
					break;
					case 22:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL22_ID",AppManager.getLevelHighestScore ());
					break;
					case 23:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL23_ID",AppManager.getLevelHighestScore ());
					break;
					case 24:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL24_ID",AppManager.getLevelHighestScore ());
					break;
					case 25:
					// Last Cars case. As in every switch here, it posts under the same level
					// number it matched.
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CARS_LEVEL25_ID",AppManager.getLevelHighestScore ());
					break;
			}
		}else if(Application.loadedLevelName.Equals(AppManager.Cones_Value)){
			// Example: in a Cones scene at level 12, the score goes to
			// LEADERBOARD_CONES_LEVEL12_ID. A level of 0 or 26 matches no case and posts nothing.
			switch(AppManager.getCurrentLevel()){
					case 1:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL1_ID",AppManager.getLevelHighestScore ());
					break;
					case 2:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL2_ID",AppManager.getLevelHighestScore ());
					break;
					case 3:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL3_ID",AppManager.getLevelHighestScore ());
					break;
					case 4:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL4_ID",AppManager.getLevelHighestScore ());
					break;
					case 5:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL5_ID",AppManager.getLevelHighestScore ());
					break;
					case 6:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL6_ID",AppManager.getLevelHighestScore ());
					break;
					case 7:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL7_ID",AppManager.getLevelHighestScore ());
					break;
					case 8:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL8_ID",AppManager.getLevelHighestScore ());
					break;
					case 9:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL9_ID",AppManager.getLevelHighestScore ());
					break;
					case 10:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL10_ID",AppManager.getLevelHighestScore ());
					break;
					case 11:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL11_ID",AppManager.getLevelHighestScore ());
					break;
					case 12:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL12_ID",AppManager.getLevelHighestScore ());
					break;
					case 13:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL13_ID",AppManager.getLevelHighestScore ());
					break;
					case 14:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL14_ID",AppManager.getLevelHighestScore ());
					break;
					case 15:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL15_ID",AppManager.getLevelHighestScore ());
					break;
					case 16:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL16_ID",AppManager.getLevelHighestScore ());
					break;
					case 17:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL17_ID",AppManager.getLevelHighestScore ());
					break;
					case 18:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL18_ID",AppManager.getLevelHighestScore ());
					break;
					case 19:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL19_ID",AppManager.getLevelHighestScore ());
					break;
					case 20:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL20_ID",AppManager.getLevelHighestScore ());
					break;
					case 21:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL21_ID",AppManager.getLevelHighestScore ());
					break;
					case 22:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL22_ID",AppManager.getLevelHighestScore ());
					break;
					case 23:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL23_ID",AppManager.getLevelHighestScore ());
					break;
					case 24:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL24_ID",AppManager.getLevelHighestScore ());
					break;
					case 25:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_CONES_LEVEL25_ID",AppManager.getLevelHighestScore ());
					break;
			}
		}else if(Application.loadedLevelName.Equals(AppManager.Plaza_Value)){
		// Plaza follows the same level-to-board mapping, with PLAZA in each ID.
		switch(AppManager.getCurrentLevel()){
					case 1:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL1_ID",AppManager.getLevelHighestScore ());
					break;
					case 2:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL2_ID",AppManager.getLevelHighestScore ());
					break;
					case 3:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL3_ID",AppManager.getLevelHighestScore ());
					break;
					case 4:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL4_ID",AppManager.getLevelHighestScore ());
					break;
					case 5:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL5_ID",AppManager.getLevelHighestScore ());
					break;
					case 6:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL6_ID",AppManager.getLevelHighestScore ());
					break;
					case 7:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL7_ID",AppManager.getLevelHighestScore ());
					break;
					case 8:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL8_ID",AppManager.getLevelHighestScore ());
					break;
					case 9:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL9_ID",AppManager.getLevelHighestScore ());
					break;
					case 10:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL10_ID",AppManager.getLevelHighestScore ());
					break;
					case 11:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL11_ID",AppManager.getLevelHighestScore ());
					break;
					case 12:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL12_ID",AppManager.getLevelHighestScore ());
					break;
					case 13:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL13_ID",AppManager.getLevelHighestScore ());
					break;
					case 14:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL14_ID",AppManager.getLevelHighestScore ());
					break;
					case 15:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL15_ID",AppManager.getLevelHighestScore ());
					break;
					case 16:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL16_ID",AppManager.getLevelHighestScore ());
					break;
					case 17:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL17_ID",AppManager.getLevelHighestScore ());
					break;
					case 18:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL18_ID",AppManager.getLevelHighestScore ());
					break;
					case 19:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL19_ID",AppManager.getLevelHighestScore ());
					break;
					case 20:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL20_ID",AppManager.getLevelHighestScore ());
					break;
					case 21:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL21_ID",AppManager.getLevelHighestScore ());
					break;
					case 22:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL22_ID",AppManager.getLevelHighestScore ());
					break;
					case 23:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL23_ID",AppManager.getLevelHighestScore ());
					break;
					case 24:
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL24_ID",AppManager.getLevelHighestScore ());
					break;
					case 25:
					// Last Plaza case. After it the method leaves the try block, having posted at
					// most one score.
					GameManager.Instance.PostToLeaderboard("LEADERBOARD_PLAZA_LEVEL25_ID",AppManager.getLevelHighestScore ());
					break;
			}
		}

	} catch (UnityException) {
	}
	}
}
