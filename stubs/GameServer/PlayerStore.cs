/*
 * Stand-in for the game's servers: the small player state they keep. Accounts (name, password, the
 * ids and keys the lobby hands out) and, once created, the account's role with its level, coins and
 * formation. Kept in memory; with a state file it is loaded at start and written after each change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServerStandIn
{
    public class FormationUnit
    {
        public uint Tid { get; set; }
        public uint Level { get; set; }
        public uint Hp { get; set; }
        public uint Attack { get; set; }
        public uint Speed { get; set; }
    }

    public partial class Role
    {
        public string Name { get; set; }
        public uint SelectID { get; set; }
        public int Level { get; set; }
        public uint Exp { get; set; }
        public uint PicID { get; set; }
        public uint Silver { get; set; }
        uint mDiamond;
        /// <summary>The diamonds held; what a change takes off is counted as spent (PromotionHandlers.Spent).</summary>
        public uint Diamond
        {
            get { return mDiamond; }
            set
            {
                if (value < mDiamond)
                {
                    PromotionHandlers.Spent(this, mDiamond - value);
                }
                mDiamond = value;
            }
        }
        public uint Power { get; set; }
        public uint Stamina { get; set; }
        public uint CreateTime { get; set; }
        public List<FormationUnit> Formation { get; set; } = new List<FormationUnit>();
    }

    public partial class Account
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public uint UserID { get; set; }
        public uint SessionID { get; set; }
        public uint UserKey { get; set; }
        public Role Role { get; set; }
        /// <summary>The game server connection the account is logged in on (not kept): what another player does reaches it there.</summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public Connection Online { get; set; }
    }

    public class PlayerStore
    {
        public const uint FirstUserID = 10001;

        class StateFile
        {
            public uint NextUserID { get; set; } = FirstUserID;
            public List<Account> Accounts { get; set; } = new List<Account>();
        }

        readonly string mPath;
        readonly object mLock = new object();
        readonly Random mRandom = new Random();
        StateFile mState = new StateFile();

        public PlayerStore(string path)
        {
            mPath = path;
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                mState = JsonSerializer.Deserialize<StateFile>(File.ReadAllText(path)) ?? new StateFile();
                Log.Line("store", "loaded " + mState.Accounts.Count + " accounts from " + path);
            }
        }

        public Account Find(string name)
        {
            lock (mLock)
            {
                return mState.Accounts.Find(a => a.Name == name);
            }
        }

        public Account FindByUserID(uint userID)
        {
            lock (mLock)
            {
                return mState.Accounts.Find(a => a.UserID == userID);
            }
        }

        public List<Account> FindAll(Predicate<Account> match)
        {
            lock (mLock)
            {
                return mState.Accounts.FindAll(match);
            }
        }

        public bool RoleNameTaken(string roleName, Account except)
        {
            lock (mLock)
            {
                return mState.Accounts.Exists(a => a != except && a.Role != null && a.Role.Name == roleName);
            }
        }

        /// <summary>
        /// A new account, or null when the name is already registered.
        /// </summary>
        public Account Register(string name, string password)
        {
            lock (mLock)
            {
                if (mState.Accounts.Exists(a => a.Name == name))
                {
                    return null;
                }
                Account account = new Account { Name = name, Password = password, UserID = mState.NextUserID++ };
                mState.Accounts.Add(account);
                Save();
                return account;
            }
        }

        /// <summary>
        /// New session id and key for a lobby login; the game-server login must present them.
        /// </summary>
        public void NewSession(Account account)
        {
            lock (mLock)
            {
                account.SessionID = (uint)mRandom.Next(1, int.MaxValue);
                account.UserKey = (uint)mRandom.Next(1, int.MaxValue);
                Save();
            }
        }

        public Role CreateRole(Account account, string roleName, uint selectID)
        {
            lock (mLock)
            {
                Role role = new Role
                {
                    Name = roleName,
                    SelectID = selectID,
                    Level = 1,
                    PicID = selectID,
                    Silver = 10000,
                    Diamond = 100,
                    Power = 60,
                    Stamina = 60,
                    CreateTime = Now(),
                };
                // Three heroes to start with; the fight stand-in reads their hp, attack and speed.
                role.Formation.Add(new FormationUnit { Tid = 101, Level = 1, Hp = 1200, Attack = 180, Speed = 30 });
                role.Formation.Add(new FormationUnit { Tid = 102, Level = 1, Hp = 900, Attack = 240, Speed = 40 });
                role.Formation.Add(new FormationUnit { Tid = 103, Level = 1, Hp = 1500, Attack = 120, Speed = 20 });
                account.Role = role;
                Save();
                return role;
            }
        }

        /// <summary>
        /// Runs change on the state under the lock and writes the state file after it.
        /// </summary>
        public void Change(Action change)
        {
            lock (mLock)
            {
                change();
                Save();
            }
        }

        /// <summary>
        /// How many roles match.
        /// </summary>
        public int CountRoles(Predicate<Role> match)
        {
            lock (mLock)
            {
                return mState.Accounts.FindAll(a => a.Role != null && match(a.Role)).Count;
            }
        }

        public static uint Now()
        {
            return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        void Save()
        {
            if (string.IsNullOrEmpty(mPath))
            {
                return;
            }
            string tmp = mPath + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(mState, new JsonSerializerOptions { WriteIndented = true }));
            File.Move(tmp, mPath, true);
        }
    }
}
