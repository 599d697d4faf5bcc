using System.IO;
using System.Runtime.Serialization;
using UnityEngine;
using Player;

namespace GameManage
{
    /// <summary>
    /// Owns the player's saved state. The state is loaded from persistentDataPath on first use, or
    /// started new, and every change made through here is saved at once.
    /// </summary>
    public static class LevelDataManager
    {
        const string SaveFileName = "playerstate.xml";

        static PlayerState _playerState;
        static readonly DataContractSerializer serializer = new DataContractSerializer(typeof(PlayerState));

        public static PlayerState playerState
        {
            get
            {
                if (_playerState == null)
                    Load();
                return _playerState;
            }
        }

        public static string SavePath
        {
            get { return Path.Combine(Application.persistentDataPath, SaveFileName); }
        }

        public static int Level
        {
            get { return playerState.level; }
        }

        public static bool isFacebookFirstLogin
        {
            get { return playerState.isFacebookFirstLogin; }
            set
            {
                playerState.isFacebookFirstLogin = value;
                Save();
            }
        }

        public static void AddLollipop(int amount, System.Action callback = null)
        {
            playerState.lollipops += amount;
            playerState._LollipopsEarned += amount;
            Save();
            if (callback != null)
                callback();
        }

        /// <summary>
        /// Reads the saved state, as at the start of the game; a new state where nothing is saved.
        /// </summary>
        public static void Load()
        {
            if (File.Exists(SavePath))
            {
                using (FileStream stream = File.OpenRead(SavePath))
                {
                    _playerState = (PlayerState)serializer.ReadObject(stream);
                }
            }
            else
            {
                _playerState = new PlayerState();
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            using (FileStream stream = File.Create(SavePath))
            {
                serializer.WriteObject(stream, playerState);
            }
        }
    }
}
