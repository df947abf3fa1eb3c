/*
 * Holds game-wide settings and run state for a Unity game: static lane positions, track, car, life
 * and race-type values, plus one lazily created instance carrying speed, crash and volume fields.
 * Score and coins are static, so every caller shares them. Callers reach instance members through
 * GetInstance, which builds the object on its first call.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Xml .Serialization;


[Serializable]
public class GameControl
{
		private static GameControl instance;

	public static string FIRST_START_KEY = "first_start";
	public static string PLAYER_EXISTS_KEY = "player_exists";
	public static string PLAYER_NAME_KEY = "player_name";
	public static string BEST_SCORE_KEY = "best_score";
	public static string COINS_KEY = "coins_collected";
	public static string GAME_BESTSCORED_PLAYER_KEY = "game_bestscored_player";
	public static string GAME_BESTSCORE_KEY = "game_bestscore";
		public static string ActiveTrack = "Track2_1" ;
		public static int viewDistance = 600 ;
		public static int destroyAfterDistance = 100 ;
		public static float distanceToCover = 40;
		public static string PlayerCar= "FerrariEnzo" ;
		public static int life=3 ;
	
	    /// <summary>
	    /// Each lane's center lies midway between its left and right values, e.g. (-83 + -67) / 2 =
	    /// -75, and for the opposite lane (-37 + -29) / 2 = -33.
	    /// </summary>
	    public static float TruckPosRight= -67 ;
	    public static float TruckPosLeft=-83 ;
		public static float TruckPosCenter =-75 ;
	    public static float TruckoppPosRight=-29 ;
	    public static float TruckoppPosLeft=-37 ;
		public static float TruckoppPosCenter=-33 ;
	    public static float CarPosRight=-67;
	    public static float CarPosLeft=-83;
		public static float CarPosCenter=-75;
	    public static float CaroppPosRight=-29;
	    public static float CaroppPosLeft=-37;
		public static float CaroppPosCenter=-33;
	    public static float TruckPosY;
		public static float CarPosY;
		public static string RaceType="OneWay" ;
		public static bool isBoosted=false ;
		public static bool NosCollected=false ;
		public int Speed ;
		public int NormalSpeed ;
		public int TopSpeed ;
		public static int score ;
		public static int coins ;
		public bool isCrashed ;
		public bool VolumeOn ;
	
		/// <summary>
		/// The constructor is private, so instances come only through GetInstance. It zeroes the
		/// static score, so the first GetInstance call clears any score added before it.
		/// </summary>
		private GameControl()
		{
	    Speed = 100;
		NormalSpeed = 100;
		TopSpeed= 350;
		VolumeOn=true ;
		score = 0 ;
	
		}

	
		public static GameControl GetInstance()
		{
			if (instance == null)
	            instance = new GameControl();
	        return instance;
		}
	
	
    public virtual void SetPlayer(String player)
	{
	 PlayerCar =player ;
	}

	 public virtual void AddCoins()
	{
		// Each call adds a fixed 10 coins.
		coins += 10;
	}

	 public virtual void AddScore(int scoreToAdd)
	{
        score += scoreToAdd;
	}

	
	 public virtual int GetScore()
	{
		return score ;
	}
	
	
	 public virtual void SetSpeedLimits(int normalSpeed, int topSpeed)
	{
		// Current speed restarts at the normal speed.
		Speed = normalSpeed ;
		NormalSpeed = normalSpeed ;
	    TopSpeed = topSpeed;
	}
	
	
	/// <summary>
	/// Only score, coins and track return to defaults. Life, PlayerCar and the speed fields keep
	/// their values.
	/// </summary>
	public virtual void  ResetGameData()
	{
		score = 0;
		coins = 0;
		ActiveTrack = "Track2_1" ;
	}
	 public static int GetFontSize( int Ratio)
	{
		// Integer division of the shorter screen side, e.g. 1080 / 20 = 54. A Ratio of zero throws
		// DivideByZeroException.
		return Mathf.Min(Screen.width, Screen.height) / Ratio;
	}
}
