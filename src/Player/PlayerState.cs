/*
 * Holds a player's whole saved state in one serializable object: care needs, level and lollipop
 * progress, customization choices with their inventories, daily task progress, farm fill amounts,
 * minigame high scores, settings flags and running activity counters. The constructor gives a new
 * player its starting values. A deserialization callback gives defaults to the fields marked
 * optional. A formatter that honors these attributes builds the object without calling the
 * constructor and may find those fields absent from the saved stream.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;
using Misc;
using Facebook.Unity;
using Stores;

namespace Player
{
    /// <summary>
    /// Every field type, including the saved texture, model, food and field cell types, must itself
    /// be serializable, or writing the whole object graph fails.
    /// </summary>
    [Serializable]
    public class PlayerState
    {
		public float hunger;
		public float teethDirt;
		public float bodyDirt;
		public float energy;
		public float fun;
		
		public int level = 1;
		public bool didLevelUp;
		public int levelUpReward;
		public int experience;
		public int lollipops; 
		public float targetSlidervalue;
		public DateTime time;
		public int clothIndex;
		public int eyeIndex;
		public int furIndex;
		public int hatsIndex;
		public int glassesIndex;

        public int horsy_furIndex;
        public int horsy_outfitIndex;
        public int horsy_eyesIndex;
        public int horsy_glassIndex;
        public int horsy_hatIndex;

		public int currentTaskIndex;
		public int currentTaskDay;
		public DateTime currentTaskDate;
		public bool isCurrentTaskCompleted; //indicates whether the Task completion rules are met 
		public bool isRewardCollected; //indicates whether the LP has been collected
		public int totalPerformance;

        public List<SavedPlayerTextureData> clothdata;
        public List<SavedPlayerTextureData> eyedata;
        public List<SavedPlayerTextureData> furdata;
        public List<SavedPlayerModelData> hatsdata; //stores the player's hat inventory
        public List<SavedPlayerModelData> glassesdata; //stores the player's glasses inventory

        public List<SavedPlayerTextureData> horsyFur;
        public List<SavedPlayerTextureData> horsyOutfit;
        public List<SavedPlayerTextureData> horsyEyes;
        public List<SavedPlayerModelData> horsyGlasses;
        public List<SavedPlayerModelData> horsyHats;

        public List<FoodSave> foodInventory;
        public List<FoodSave> potionInventory;
        public bool details;
        public bool fbconnect;
        public bool music;
        public bool iapRestore;
        public float muteThreshold;//this is to mute the sound ingame 

        public float pumpkinFill;
        public float cabbageFill;
        public float carrotFill;
        public float cornFill;

        /// <summary>
        /// Not assigned in the constructor, so on a newly built state this array stays null until
        /// something sets it.
        /// </summary>
        public FieldCell.FieldCellInfo[] fieldInfo;  //stores the current fruit and veggie coding direct from the fields

        public int PushUpHighScore;
        public int DancingHighScore;
        public int SwingHighScore;
        public int ClimbHighScore;

        public bool isFacebookFirstLogin;
        public bool shouldShowAds;
        public bool isSleeping;
        public string Name;

		public double _LollipopsEarned;
		public double _LollipopsSpent;
		public double _TotalPlayedTime;
		public double _VideosWatched;
		public double _FeedingTeddy;
		public double _BrushTeeth;
		public double _SleepingTime;
		public double _Burping;
		public double _Fart;
		public double _Shocked;
		public double _TeddyHit;
		public double _TeddyPet;
		public double _Sharing;
		public double _Freak;
		public double _MaxPotion;
		public double _Swing;
		public double _Dance;
		public double _Climb;
		public double _PushUp;
		
		/// <summary>
		/// OptionalField lets deserialization succeed when the stream lacks this field instead of
		/// failing. The VersionAdded numbers split these late fields into a group marked 2 and a
		/// group marked 3.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		public DateTime LastLogOutTime;
		[OptionalField(VersionAdded = 2)]
		public int FruitJumpHighScore;
		[OptionalField(VersionAdded = 2)]
		public bool isFTUETutorial;
		[OptionalField(VersionAdded = 2)]
		public List<string> TutorialShown;

		[OptionalField(VersionAdded = 3)]
		public int Two048HighScore;
		[OptionalField(VersionAdded = 3)]
		public int FillGapHighScore;
		[OptionalField(VersionAdded = 3)]
		public bool appRated;
		[OptionalField(VersionAdded = 3)]
		public int BubbleBlastHighScore;


        /// <summary>
        /// Starts hunger, energy and fun at 100 but both dirt values at 50. It creates every list
        /// empty, so callers can add items without null checks.
        /// </summary>
        public PlayerState()
        {
			Debug.Log("player state constructor");
            hunger = 100f;
            teethDirt = 50f;
            bodyDirt = 50f;
            energy = 100f;
            fun = 100f;
            level = 1;
            didLevelUp = false;
            levelUpReward = 0;
            experience = 0;
            lollipops = 0;
            // DateTime.MinValue is the earliest representable value, so this field holds no real
            // moment until it is assigned.
            time = DateTime.MinValue;
            clothdata = new List<SavedPlayerTextureData>();
            eyedata = new List<SavedPlayerTextureData>();
            furdata = new List<SavedPlayerTextureData>();
            hatsdata = new List<SavedPlayerModelData>();
            glassesdata = new List<SavedPlayerModelData>();

            horsyFur = new List<SavedPlayerTextureData>();
            horsyOutfit = new List<SavedPlayerTextureData>();
            horsyEyes = new List<SavedPlayerTextureData>();
            horsyGlasses = new List<SavedPlayerModelData>();
            horsyHats = new List<SavedPlayerModelData>();

            // The task index starts at 1 while the day counter starts at 0. The task date is taken
            // from the local clock at creation.
            currentTaskIndex = 1;
            currentTaskDay = 0;
            currentTaskDate = DateTime.Now;
            isCurrentTaskCompleted = false;
            isRewardCollected = false;
            totalPerformance = 0;

            foodInventory = new List<FoodSave>();
            potionInventory = new List<FoodSave>();
            details = false;
            fbconnect = true;
            music = true;
            iapRestore = true;
            muteThreshold = 0.245f;
            pumpkinFill = 0f;
            cabbageFill = 0f;
            carrotFill = 0f;
            cornFill = 0f;
            PushUpHighScore = 0;
            DancingHighScore = 0;
            SwingHighScore = 0;
            ClimbHighScore = 0;
            isFacebookFirstLogin = false;
            shouldShowAds = true;
            isSleeping = false;
			Name = String.Empty;
			// One chained assignment sets all nineteen double counters to zero; the int literal 0
			// converts implicitly to double.
			_LollipopsEarned =  _LollipopsSpent = _TotalPlayedTime = _VideosWatched = 
								_FeedingTeddy = _BrushTeeth = _SleepingTime = _Burping = _Fart = 
								_Shocked = _TeddyHit = _TeddyPet = _Sharing = _Freak = _MaxPotion = 
								_Swing = _Dance = _Climb = _PushUp = 0; 

			// Backdates the last logout by six minutes from the local clock. For example, a state
			// created at 12:00 reads 11:54.
			LastLogOutTime = System.DateTime.Now.AddMinutes(-6);
			FruitJumpHighScore = 0;
			isFTUETutorial = true;
			TutorialShown = new List<string>();

			Two048HighScore = 0;
			FillGapHighScore = 0;
			appRated = false;
			BubbleBlastHighScore = 0;
        }

		/// <summary>
		/// Runs before the formatter fills any field, so a value set here lasts only when the
		/// stream does not contain that field; a field that is present overwrites it. It must set
		/// the same values as the constructor's final block, or a loaded player and a new one would
		/// start these fields differently.
		/// </summary>
		[OnDeserializing]
		private void OnDeserializingPlayerState(StreamingContext sc)
		{
			Debug.Log("player state OnDeserializingPlayerState");
			LastLogOutTime = System.DateTime.Now.AddMinutes(-6);
			FruitJumpHighScore = 0;
			isFTUETutorial = true;
			TutorialShown = new List<string>();

			Two048HighScore = 0;
			FillGapHighScore = 0;
			appRated = false;
			BubbleBlastHighScore = 0;
		}
    }
}
