/*
 * Static lookup tables for upgrade prices and for the effect values of three timed boosts, each
 * looked up by an upgrade level, plus fixed prices for two items. Each lookup is a switch over a
 * local that starts at zero, so any level without a case returns 0.
 */
using UnityEngine;

public class BoostUtil
{
	// 0 to 3; 3 is least; 0 best
	static public int GetFreezeTimeDecreaseCost(int level)
	{
		// Level 3 costs 500, level 2 costs 1400 and level 1 costs 3500; level 0 and any other
		// value have no case and return 0.
		int levelCost = 0;
		
		switch(level)
		{
			case 3 : 
				levelCost = 500;
				break;
				
			case 2 : 
				levelCost = 1400;
				break;
			
			case 1 : 
				levelCost = 3500;
				break;
		}
		
		return levelCost;
	}
	
	// 0 to 3 from least to best
	static public int GetFreezeTime(int level)
	{
		int timePeriod = 0;
		// Higher levels give longer periods here: level 3 gives 60 and level 0 gives 30, in steps
		// of 10; other levels give 0.
		switch(level) // Equal to the level value
		{
			case 3 : 
				timePeriod = 60;
				break;
				
			case 2 : 
				timePeriod = 50;
				break;
			
			case 1 : 
				timePeriod = 40;
				break;
				
			case 0 : 
				timePeriod = 30;
				break;
		}
		
		return timePeriod;
	}
	
	/// <summary>
	/// Same price table as the freeze-time cost: 500, 1400 and 3500 for levels 3, 2 and 1,
	/// otherwise 0.
	/// </summary>
	static public int GetScoreMultiplyTimeCost(int level)
	{
		int levelCost = 0;
		
		switch(level)
		{
			case 3 : 
				levelCost = 500;
				break;
				
			case 2 : 
				levelCost = 1400;
				break;
			
			case 1 : 
				levelCost = 3500;
				break;
		}
		
		return levelCost;
	}
	
	// 0 to 3 from least to best
	static public float GetScoreMultiplyingTime(int level)
	{
		float timePeriod = 0.0f;
		// Unlike the freeze time, a higher level gives a shorter period here: level 3 gives 10 and
		// level 0 gives 40.
		switch(level) // Equal to the level value
		{
			case 3 : 
				timePeriod = 10.0f;
				break;
				
			case 2 : 
				timePeriod = 20.0f;
				break;
			
			case 1 : 
				timePeriod = 30.0f;
				break;
				
			case 0 : 
				timePeriod = 40.0f;
				break;
		}
		
		return timePeriod;
	}
	
	static public int GetScoreMultiplyRateCost(int level)
	{
		int levelCost = 0;
		
		switch(level)
		{
			case 3 : 
				levelCost = 500;
				break;
				
			case 2 : 
				levelCost = 1400;
				break;
			
			case 1 : 
				levelCost = 3500;
				break;
		}
		
		return levelCost;
	}
	
	// 0 to 3 from least to best
	static public int GetScoreMultiplyRate(int level)
	{
		int rate = 0;
		// Level 3 gives 2, and each lower level adds 1, up to 5 at level 0; levels outside 0 to 3
		// give 0.
		switch(level) // Equal to the level value
		{
			case 3 : 
				rate = 2;
				break;
				
			case 2 : 
				rate = 3;
				break;
			
			case 1 : 
				rate = 4;
				break;
				
			case 0 : 
				rate = 5;
				break;
		}
		
		return rate;
	}
	
	static public int GetUmbrellaCost()
	{
		return 150;
	}
	
	static public int GetBucketCost()
	{
		// A leading zero does not make an octal literal in C#, so this returns 50.
		return 050;
	}
}
