/*
 * Stand-in for the game's servers: guilds (leagues) and the social features. A role founds a guild
 * (ReqCreateLeague) whose state the founder's role keeps; lobby info, the member pages, the day's
 * donation counts and donations (silver or diamonds for the guild's fund and exp and the member's
 * contribution) are answered from it. The guild finder lists the other guilds the server holds and
 * searches them by a typed id or a part of their name (an empty answer where none has it); a role
 * in no guild applies to one (a guild that agrees to all takes it in at once), the applications are
 * listed to the guild (and to the applicant, by guild), and the leader accepts or refuses each and sets the join condition (whether the guild takes all who apply, the level asked). Mail: a sent mail lands in each receiver's mail box, which is
 * listed by id, read for its bodies, and marked read, received or deleted. Friends: the friend
 * list, the recommendations (the other roles, friends left out) and their paid refresh (diamonds by the
 * refreshes made, refused without them), the requests received, a search by user id, an invite and its
 * reply (to accept, refuse, or refuse all, as FriendReply), a friend's delete (on both sides), the heroes
 * the asked players lend (employ observe), and the blacklist: its list, a player put on it and taken off
 * it. Chat: a private line
 * is kept for its receiver, and the chat log answers with those lines. Share: the share status the
 * role has reached, also pushed once the role is in (the share panel opens on it).
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class LeagueState
    {
        public uint Id { get; set; }
        public string Name { get; set; }
        public int Level { get; set; } = 1;
        public uint Exp { get; set; }
        public uint Money { get; set; }
        public byte Shape { get; set; }
        public string Broad { get; set; } = "";
        public uint LeaderID { get; set; }
        public uint AutoAgree { get; set; }
        // The level an applicant needs (the join condition's; GuildQualifiction 1's at the founding).
        public uint JoinLevel { get; set; } = 1;
        public List<LeagueLogEntry> Logs { get; set; } = new List<LeagueLogEntry>();
        public List<uint> Members { get; set; } = new List<uint>();
        public List<uint> Applicants { get; set; } = new List<uint>();
    }

    public class MailState
    {
        public ulong Id { get; set; }
        public int Type { get; set; }
        public long Time { get; set; }
        public string SenderName { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public uint Status { get; set; }
    }

    public class ChatLine
    {
        public uint FromID { get; set; }
        public string FromName { get; set; }
        public int FromLevel { get; set; }
        public uint FromPic { get; set; }
        public string Text { get; set; }
        public uint Time { get; set; }
    }

    public partial class Role
    {
        /// <summary>The guild the role belongs to: its founder's user id, 0 for none.</summary>
        public uint LeagueID { get; set; }
        /// <summary>The guild this role founded, kept with the founder.</summary>
        public LeagueState League { get; set; }
        public int LeaguePosition { get; set; }
        public uint LeagueContrib { get; set; }
        public uint DonateDay { get; set; }
        public uint DonateCoinNum { get; set; }
        public uint DonateGoldNum { get; set; }
        public List<MailState> Mails { get; set; } = new List<MailState>();
        public ulong LastMailID { get; set; }
        public List<uint> Friends { get; set; } = new List<uint>();
        public List<uint> FriendInvites { get; set; } = new List<uint>();
        /// <summary>The paid refreshes of the recommendations the role made, which price the next one.</summary>
        public uint FriendRefreshes { get; set; }
        public List<uint> Blacklist { get; set; } = new List<uint>();
        public List<ChatLine> ChatLines { get; set; } = new List<ChatLine>();
        public uint ShareStatus { get; set; }
    }

    public static class SocialHandlers
    {
        public const uint Refused = 1;
        public const uint MemberPageSize = 10;
        public const uint LevelExp = 1000;
        // Diamonds a role pays to found a guild (GuildBase 3).
        public const uint FoundCost = 50;
        // Diamonds of the recommendations' paid refreshes, by the refreshes made (RoleBase 208).
        public static readonly uint[] RefreshPrices = { 10, 20 };

        // Position in the guild of its founder (the GuildMember row of the member's office).
        public const int PositionLeader = 1;
        // Position of a member taken in (the one GuildMember row shipped).
        public const int PositionMember = 1;
        // The members a guild holds by its level (the shipped GuildLv rows).
        public static readonly int[] MaxMembers = { 20, 25 };
        // A member's request to join (NGReqLeagueMemberOP), and its answer's states.
        const byte MemberApply = 1;
        const uint ApplyKept = 1;
        const uint ApplyJoined = 2;

        // Donations: type 0 pays silver, type 1 diamonds; each gives the guild fund and exp and the
        // member contribution, a limited number of times a day (the terms of the shipped GuildLv and
        // GuildMember rows; a level takes LevelExp times the level in exp).
        public class DonateTerms
        {
            public uint Cost;
            public uint Fund;
            public uint Exp;
            public uint Contrib;
            public uint PerDay;
        }
        public static readonly DonateTerms CoinDonate = new DonateTerms { Cost = 1000, Fund = 100, Exp = 100, Contrib = 100, PerDay = 1 };
        public static readonly DonateTerms GoldDonate = new DonateTerms { Cost = 20, Fund = 300, Exp = 300, Contrib = 300, PerDay = 1 };

        // Mail operations (MailProxy.MailOperateType) and the user mail type.
        const uint MailRead = 1;
        const uint MailRecv = 2;
        const uint MailDelete = 4;
        const int MailTypeSystem = 0;
        const int MailTypeUser = 1;

        const ushort ChatPrivate = 2;
        // A chat log record of a line received (0 is one the player sent).
        const uint ChatReceived = 1;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqCreateLeague, (conn, head, body) => CreateLeague(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueLobbyInfo, (conn, head, body) => LobbyInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueMemberList, (conn, head, body) => MemberList(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueInfo, (conn, head, body) => LeagueInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueDonate, (conn, head, body) => Donate(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqProLeagueList, (conn, head, body) => ProLeagueList(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqFindLeague, (conn, head, body) => FindLeague(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqUserLeagueApplyList, (conn, head, body) => UserApplyList(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueMemberOP, (conn, head, body) => MemberOP(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueApplyList, (conn, head, body) => ApplyList(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueLeaderOP, (conn, head, body) => LeaderOP(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMailList, (conn, head, body) => MailList(conn));
            d.Add(NET_ID_DEFINE.ID.ReqMailInfo, (conn, head, body) => MailInfo(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqSendMail, (conn, head, body) => SendMail(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqOperateMail, (conn, head, body) => OperateMail(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFriendData, (conn, head, body) => FriendData(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqFriendGetrefs, (conn, head, body) => FriendRefs(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqFriendRecvs, (conn, head, body) => FriendRecvs(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqFriendSearch, (conn, head, body) => FriendSearch(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFriendInvite, (conn, head, body) => FriendInvite(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFriendReply, (conn, head, body) => FriendReply(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFriendDelete, (conn, head, body) => FriendDelete(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFriendPayrefs, (conn, head, body) => FriendPayRefs(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqEmployObserve, (conn, head, body) => EmployObserve(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqBlackList, (conn, head, body) => BlackList(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqAddBlack, (conn, head, body) => AddBlack(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqDelBlack, (conn, head, body) => DelBlack(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqChat, (conn, head, body) => Chat(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqChatLog, (conn, head, body) => ChatLog(conn));
            d.Add(NET_ID_DEFINE.ID.ReqShareInfo, (conn, head, body) => ShareInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqShareReport, (conn, head, body) => ShareStep(d, conn, 0, 1, NET_ID_DEFINE.ID.AckShareReport));
            d.Add(NET_ID_DEFINE.ID.ReqShareReward, (conn, head, body) => ShareStep(d, conn, 1, 2, NET_ID_DEFINE.ID.AckShareReward));
        }

        static LeagueState LeagueOf(Dispatcher d, Role role)
        {
            if (role == null || role.LeagueID == 0)
            {
                return null;
            }
            Account founder = d.Store.FindByUserID(role.LeagueID);
            return founder != null && founder.Role != null ? founder.Role.League : null;
        }

        #region guild

        static void CreateLeague(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCreateLeague req = Dispatcher.Read<NGReqCreateLeague>(body);
            Role role = conn.Role;
            if (role == null || role.LeagueID != 0 || string.IsNullOrEmpty(req.name) || role.Diamond < FoundCost)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCreateLeague, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                LeagueState league = new LeagueState();
                league.Id = conn.Account.UserID;
                league.Name = req.name;
                league.Shape = req.flag != null ? req.flag.shape : (byte)0;
                league.AutoAgree = req.autoAgree;
                league.LeaderID = conn.Account.UserID;
                league.Members.Add(conn.Account.UserID);
                role.League = league;
                role.LeagueID = league.Id;
                role.LeaguePosition = PositionLeader;
                role.Diamond -= FoundCost;
            });
            Log.Line(conn.Name, "   guild " + req.name + " founded");
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            conn.Send((int)NET_ID_DEFINE.ID.AckCreateLeague, PkgHelper.RESULT_OK, null);
        }

        static void LobbyInfo(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            LeagueState league = LeagueOf(d, role);
            if (league == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckLeagueLobbyInfo, Refused, null);
                return;
            }
            NGAckLeagueLobbyInfo ack = new NGAckLeagueLobbyInfo();
            ack.id = league.Id;
            ack.name = league.Name;
            ack.level = league.Level;
            ack.exp = league.Exp;
            ack.money = league.Money;
            ack.broad = league.Broad;
            ack.leagueFlag = new NGTLeagueFlag { shape = league.Shape };
            ack.condition = new NGTCondition { lmin = league.JoinLevel, lmax = league.JoinLevel };
            ack.leaderID = league.LeaderID;
            Account leader = d.Store.FindByUserID(league.LeaderID);
            ack.leaderName = leader != null && leader.Role != null ? leader.Role.Name : "";
            ack.memberCount = league.Members.Count;
            ack.autoAgree = league.AutoAgree;
            ack.oposition = role.LeaguePosition;
            ack.gongExp = role.LeagueContrib;
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueLobbyInfo, PkgHelper.RESULT_OK, ack);
        }

        static void MemberList(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqLeagueMemberList req = Dispatcher.Read<NGReqLeagueMemberList>(body);
            LeagueState league = LeagueOf(d, conn.Role);
            if (league == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckLeagueMemberList, Refused, null);
                return;
            }
            NGAckLeagueMemberList ack = new NGAckLeagueMemberList();
            ack.page = req.page;
            ack.totalPage = ((uint)league.Members.Count + MemberPageSize - 1) / MemberPageSize;
            for (int i = (int)(req.page * MemberPageSize); i < league.Members.Count && i < (req.page + 1) * MemberPageSize; i++)
            {
                Account member = d.Store.FindByUserID(league.Members[i]);
                if (member == null || member.Role == null)
                {
                    continue;
                }
                NGTLeagueMember m = new NGTLeagueMember();
                m.uid = member.UserID;
                m.name = member.Role.Name;
                m.iconID = (int)member.Role.PicID;
                m.level = member.Role.Level;
                m.oposition = member.Role.LeaguePosition;
                m.battlePower = (int)member.Role.Power;
                m.contrib = member.Role.LeagueContrib;
                ack.members.Add(m);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueMemberList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The day's donation counts start again each day.</summary>
        static void NewDonateDay(Role role)
        {
            uint today = PlayerStore.Now() / 86400;
            if (role.DonateDay != today)
            {
                role.DonateDay = today;
                role.DonateCoinNum = 0;
                role.DonateGoldNum = 0;
            }
        }

        static void LeagueInfo(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (LeagueOf(d, role) == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckLeagueInfo, Refused, null);
                return;
            }
            d.Store.Change(() => NewDonateDay(role));
            NGAckLeagueInfo ack = new NGAckLeagueInfo();
            ack.donateCoinNum = role.DonateCoinNum;
            ack.donateGoldNum = role.DonateGoldNum;
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueInfo, PkgHelper.RESULT_OK, ack);
        }

        static void Donate(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqLeagueDonate req = Dispatcher.Read<NGReqLeagueDonate>(body);
            Role role = conn.Role;
            LeagueState league = LeagueOf(d, role);
            if (league == null || req.type > 1)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckLeagueDonate, Refused, null);
                return;
            }
            bool gold = req.type == 1;
            DonateTerms terms = gold ? GoldDonate : CoinDonate;
            bool done = false;
            d.Store.Change(() =>
            {
                NewDonateDay(role);
                uint count = gold ? role.DonateGoldNum : role.DonateCoinNum;
                uint have = gold ? role.Diamond : role.Silver;
                if (count >= terms.PerDay || have < terms.Cost)
                {
                    return;
                }
                if (gold)
                {
                    role.Diamond -= terms.Cost;
                    role.DonateGoldNum++;
                }
                else
                {
                    role.Silver -= terms.Cost;
                    role.DonateCoinNum++;
                }
                league.Money += terms.Fund;
                league.Exp += terms.Exp;
                while (league.Exp >= LevelExp * (uint)league.Level)
                {
                    league.Exp -= LevelExp * (uint)league.Level;
                    league.Level++;
                }
                role.LeagueContrib += terms.Contrib;
                done = true;
            });
            if (!done)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckLeagueDonate, Refused, null);
                return;
            }
            Log.Line(conn.Name, "   donated " + terms.Cost + (gold ? " diamonds" : " silver") + " to guild " + league.Name);
            Dispatcher.SendRoleAttr(conn, gold ? PlayerProxy.RoleAttrType.RA_DIAMOND : PlayerProxy.RoleAttrType.RA_GOLD, gold ? role.Diamond : role.Silver);

            NGAckLeagueDonate ack = new NGAckLeagueDonate();
            ack.oposition = role.LeaguePosition;
            ack.money = league.Money;
            ack.exp = league.Exp;
            ack.level = league.Level;
            ack.gong_Exp = role.LeagueContrib;
            ack.goldSum = role.DonateGoldNum;
            ack.coinSum = role.DonateCoinNum;
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueDonate, PkgHelper.RESULT_OK, ack);
        }

        public static List<LeagueState> Leagues(Dispatcher d)
        {
            return d.Store.FindAll(a => a.Role != null && a.Role.League != null).ConvertAll(a => a.Role.League);
        }

        static int MaxMembersOf(LeagueState league)
        {
            return MaxMembers[Math.Min(league.Level, MaxMembers.Length) - 1];
        }

        /// <summary>The guilds the finder shows a role: every guild but its own.</summary>
        static void ProLeagueList(Dispatcher d, Connection conn)
        {
            NGAckProLeagueList ack = new NGAckProLeagueList();
            foreach (LeagueState league in Leagues(d))
            {
                if (conn.Role == null || league.Id == conn.Role.LeagueID)
                {
                    continue;
                }
                ack.leagueList.Add(LeagueSummary(d, league));
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckProLeagueList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The other guilds whose id is the typed text or whose name holds it.</summary>
        static void FindLeague(Dispatcher d, Connection conn, byte[] body)
        {
            string name = Dispatcher.Read<NGReqFindLeague>(body).name ?? "";
            NGAckFindLeague ack = new NGAckFindLeague();
            foreach (LeagueState league in Leagues(d))
            {
                if (conn.Role != null && league.Id != conn.Role.LeagueID && name.Length > 0
                    && (league.Id.ToString() == name || league.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    ack.leagueList.Add(league.Id);
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckFindLeague, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>A guild as the finder's list and the rank board show it.</summary>
        public static NGTLeagueSummary LeagueSummary(Dispatcher d, LeagueState league)
        {
            Account leader = d.Store.FindByUserID(league.LeaderID);
            NGTLeagueSummary summary = new NGTLeagueSummary();
            summary.id = league.Id;
            summary.name = league.Name;
            summary.leaderName = leader != null && leader.Role != null ? leader.Role.Name : "";
            summary.level = league.Level;
            summary.count = league.Members.Count;
            summary.max_count = MaxMembersOf(league);
            summary.condition = new NGTCondition();
            summary.autoAgree = (int)league.AutoAgree;
            summary.leagueFlag = new NGTLeagueFlag { shape = league.Shape };
            return summary;
        }

        /// <summary>The guilds the role has applied to.</summary>
        static void UserApplyList(Dispatcher d, Connection conn)
        {
            NGAckApplyList ack = new NGAckApplyList();
            foreach (LeagueState league in Leagues(d))
            {
                if (conn.Account != null && league.Applicants.Contains(conn.Account.UserID))
                {
                    ack.applyList.Add(league.Id);
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckUserLeagueApplyList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A role takes its place in a guild: the guild's member, no longer an applicant anywhere.
        /// </summary>
        static void Join(Dispatcher d, LeagueState league, Account account)
        {
            foreach (LeagueState other in Leagues(d))
            {
                other.Applicants.Remove(account.UserID);
            }
            league.Members.Add(account.UserID);
            account.Role.LeagueID = league.Id;
            account.Role.LeaguePosition = PositionMember;
            GuildHandlers.Log(league, account, GuildHandlers.LogJoined);
        }

        /// <summary>
        /// A role in no guild applies to a guild with room: a guild that agrees to all takes it in,
        /// another keeps the application for its leader.
        /// </summary>
        static void MemberOP(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqLeagueMemberOP req = Dispatcher.Read<NGReqLeagueMemberOP>(body);
            Role role = conn.Role;
            LeagueState league = Leagues(d).Find(l => l.Id == req.leagueID);
            if (role == null || req.operation != MemberApply || role.LeagueID != 0 || league == null || league.Members.Count >= MaxMembersOf(league))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckLeagueMemberOP, Refused, null);
                return;
            }
            bool joined = league.AutoAgree != 0;
            d.Store.Change(() =>
            {
                if (joined)
                {
                    Join(d, league, conn.Account);
                }
                else if (!league.Applicants.Contains(conn.Account.UserID))
                {
                    league.Applicants.Add(conn.Account.UserID);
                }
            });
            Log.Line(conn.Name, "   " + (joined ? "joined" : "applied to") + " guild " + league.Name);
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueMemberOP, PkgHelper.RESULT_OK, new NGAckLeagueMemberOP { operation = MemberApply, state = joined ? ApplyJoined : ApplyKept });
        }

        /// <summary>The applications to the role's guild.</summary>
        static void ApplyList(Dispatcher d, Connection conn)
        {
            LeagueState league = LeagueOf(d, conn.Role);
            if (league == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckLeagueApplyList, Refused, null);
                return;
            }
            NGAckLeagueApplyList ack = new NGAckLeagueApplyList();
            foreach (uint uid in league.Applicants)
            {
                Account applicant = d.Store.FindByUserID(uid);
                if (applicant == null || applicant.Role == null)
                {
                    continue;
                }
                NGTApplySummary a = new NGTApplySummary();
                a.uid = uid;
                a.name = applicant.Role.Name;
                a.level = applicant.Role.Level;
                a.act_id = (int)applicant.Role.PicID;
                a.battlePower = (int)applicant.Role.Power;
                a.camp_id = applicant.Role.CampID;
                ack.members.Add(a);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueApplyList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The leader accepts an application (the applicant joins, while still in no guild and the
        /// guild has room) or refuses it (the application goes), or sets the join condition (whether
        /// the guild takes whoever applies, and the level asked).
        /// </summary>
        static void LeaderOP(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqLeagueLeaderOP req = Dispatcher.Read<NGReqLeagueLeaderOP>(body);
            LeagueState league = LeagueOf(d, conn.Role);
            Account applicant = d.Store.FindByUserID(req.uid);
            GuildProxy.Operation op = (GuildProxy.Operation)req.operation;
            if (op == GuildProxy.Operation.JoinCondition && league != null && league.LeaderID == conn.Account.UserID && req.condition != null)
            {
                d.Store.Change(() =>
                {
                    league.AutoAgree = req.autoAgree;
                    league.JoinLevel = req.condition.lmin;
                });
                conn.Send((int)NET_ID_DEFINE.ID.AckLeagueLeaderOP, PkgHelper.RESULT_OK, new NGAckLeagueLeaderOP { operation = req.operation });
                return;
            }
            if (league == null || league.LeaderID != conn.Account.UserID || !league.Applicants.Contains(req.uid)
                || (op != GuildProxy.Operation.Accept && op != GuildProxy.Operation.Refuse)
                || (op == GuildProxy.Operation.Accept && (applicant.Role.LeagueID != 0 || league.Members.Count >= MaxMembersOf(league))))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckLeagueLeaderOP, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                league.Applicants.Remove(req.uid);
                if (op == GuildProxy.Operation.Accept)
                {
                    Join(d, league, applicant);
                }
            });
            Log.Line(conn.Name, "   " + op + " " + applicant.Role.Name + " in guild " + league.Name);
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueLeaderOP, PkgHelper.RESULT_OK, new NGAckLeagueLeaderOP { operation = req.operation });
        }

        #endregion

        #region mail

        static void MailList(Connection conn)
        {
            Role role = conn.Role;
            NGAckMailList ack = new NGAckMailList();
            if (role != null)
            {
                foreach (MailState mail in role.Mails)
                {
                    ack.mailsID.Add(mail.Id);
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckMailList, PkgHelper.RESULT_OK, ack);
        }

        static void MailInfo(Connection conn, byte[] body)
        {
            NGReqMailInfo req = Dispatcher.Read<NGReqMailInfo>(body);
            Role role = conn.Role;
            NGAckMailInfo ack = new NGAckMailInfo();
            if (role != null)
            {
                foreach (MailState mail in role.Mails)
                {
                    if (!req.mailsID.Contains(mail.Id))
                    {
                        continue;
                    }
                    NGTMailEntity e = new NGTMailEntity();
                    e.id = mail.Id;
                    e.type = mail.Type;
                    e.time = mail.Time;
                    e.status = mail.Status;
                    NGTMailText text = new NGTMailText { senderName = mail.SenderName, title = mail.Title, body = mail.Body };
                    using (System.IO.MemoryStream ms = CommonFunc.GetMSGStream(text))
                    {
                        e.info = ms.ToArray();
                    }
                    ack.mails.Add(e);
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckMailInfo, PkgHelper.RESULT_OK, ack);
        }

        static void SendMail(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqSendMail req = Dispatcher.Read<NGReqSendMail>(body);
            Role role = conn.Role;
            List<Account> receivers = new List<Account>();
            foreach (ulong id in req.recversID)
            {
                Account to = d.Store.FindByUserID((uint)id);
                if (to != null && to.Role != null)
                {
                    receivers.Add(to);
                }
            }
            if (role == null || receivers.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckSendMail, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                foreach (Account to in receivers)
                {
                    to.Role.LastMailID++;
                    to.Role.Mails.Add(new MailState
                    {
                        Id = to.Role.LastMailID,
                        Type = MailTypeUser,
                        Time = PlayerStore.Now(),
                        SenderName = role.Name,
                        Title = req.title,
                        Body = req.detail,
                    });
                }
            });
            Log.Line(conn.Name, "   mail \"" + req.title + "\" to " + receivers.Count + " receiver(s)");
            conn.Send((int)NET_ID_DEFINE.ID.AckSendMail, PkgHelper.RESULT_OK, new NGAckSendMail());
        }

        static void OperateMail(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqOperateMail req = Dispatcher.Read<NGReqOperateMail>(body);
            Role role = conn.Role;
            if (role == null || (req.operation != MailRead && req.operation != MailRecv && req.operation != MailDelete))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckOperateMail, Refused, null);
                return;
            }
            NGAckOperateMail ack = new NGAckOperateMail();
            ack.operation = req.operation;
            d.Store.Change(() =>
            {
                foreach (ulong id in req.mails)
                {
                    MailState mail = role.Mails.Find(m => m.Id == id);
                    if (mail == null)
                    {
                        continue;
                    }
                    if (req.operation == MailDelete)
                    {
                        role.Mails.Remove(mail);
                    }
                    else
                    {
                        mail.Status = req.operation;
                    }
                    ack.mails.Add(id);
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckOperateMail, PkgHelper.RESULT_OK, ack);
        }

        #endregion

        #region friends

        /// <summary>A friend entry as the viewer sees it: flagged when the viewer has invited that role.</summary>
        static NGTFriend FriendOf(Dispatcher d, Account account, uint viewerID)
        {
            NGTFriend f = new NGTFriend();
            f.idnm = new NGTFriendIDName { uid = account.UserID, name = account.Role.Name };
            f.avatar = account.Role.PicID;
            f.userLv = account.Role.Level;
            f.power = account.Role.Power;
            LeagueState league = LeagueOf(d, account.Role);
            f.leagueName = league != null ? league.Name : "";
            f.flag = account.Role.FriendInvites.Contains(viewerID) ? (int)FriendFlag.InviteTo : (int)FriendFlag.None;
            return f;
        }

        static void FriendData(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            NGAckFriendData ack = new NGAckFriendData();
            if (role != null)
            {
                ack.resetrefscnt = role.FriendRefreshes;
                foreach (uint uid in role.Friends)
                {
                    Account friend = d.Store.FindByUserID(uid);
                    if (friend != null && friend.Role != null)
                    {
                        ack.friendsList.Add(FriendOf(d, friend, conn.Account.UserID));
                    }
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckFriendData, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The players recommended to befriend: every other role, but the friends.</summary>
        static void FriendRefs(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            NGAckFriendGetRefs ack = new NGAckFriendGetRefs();
            if (role != null)
            {
                ack.refList.AddRange(Recommended(d, conn));
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckFriendGetrefs, PkgHelper.RESULT_OK, ack);
        }

        static List<NGTFriend> Recommended(Dispatcher d, Connection conn)
        {
            uint self = conn.Account.UserID;
            return d.Store.FindAll(a => a.Role != null && a.UserID != self && !conn.Role.Friends.Contains(a.UserID)).ConvertAll(a => FriendOf(d, a, self));
        }

        /// <summary>
        /// The paid refresh of the recommendations: the price steps of RoleBase 208 (diamonds), the last
        /// repeating, by the refreshes made; refused without the diamonds.
        /// </summary>
        static void FriendPayRefs(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            uint price = RefreshPrices[Math.Min((int)role.FriendRefreshes, RefreshPrices.Length - 1)];
            if (role.Diamond < price)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFriendPayrefs, PlayerHandlers.NotEnoughDiamond, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Diamond -= price;
                role.FriendRefreshes++;
            });
            Log.Line(conn.Name, "   recommendations refreshed for " + price + " diamonds");
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            NGAckFirendRefs ack = new NGAckFirendRefs { resetrefscnt = role.FriendRefreshes };
            ack.refsList.AddRange(Recommended(d, conn));
            conn.Send((int)NET_ID_DEFINE.ID.AckFriendPayrefs, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>A friend deleted on both sides; the answer names them.</summary>
        static void FriendDelete(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqAckFriendInvite req = Dispatcher.Read<NGReqAckFriendInvite>(body);
            Role role = conn.Role;
            Account friend = d.Store.FindByUserID(req.uid);
            if (role == null || friend == null || !role.Friends.Contains(req.uid))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFriendDelete, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Friends.Remove(req.uid);
                friend.Role.Friends.Remove(conn.Account.UserID);
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckFriendDelete, PkgHelper.RESULT_OK, new NGReqAckFriendInvite { uid = req.uid });
        }

        /// <summary>The hero each asked player lends (the one its employ data names), as the friend detail shows it.</summary>
        static void EmployObserve(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEmployObserve req = Dispatcher.Read<NGReqEmployObserve>(body);
            NGAckEmployObserve ack = new NGAckEmployObserve();
            foreach (uint uid in req.uids)
            {
                Account other = d.Store.FindByUserID(uid);
                if (other == null || other.Role == null || other.Role.Heroes.Count == 0)
                {
                    continue;
                }
                uint tid = LeagueHandlers.EmployHeroOf(other.Role);
                HeroState hero = other.Role.Heroes.Find(h => h.Tid == tid) ?? other.Role.Heroes[0];
                ack.hero.Add(new NGTEmployHero { uid = uid, heroid = hero.Tid, herolv = hero.Level, star = (int)hero.Star, power = (int)other.Role.Power });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckEmployObserve, PkgHelper.RESULT_OK, ack);
        }

        static void FriendRecvs(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            NGAckFriendRecvs ack = new NGAckFriendRecvs();
            if (role != null)
            {
                foreach (uint uid in role.FriendInvites)
                {
                    Account inviter = d.Store.FindByUserID(uid);
                    if (inviter != null && inviter.Role != null)
                    {
                        ack.recvsList.Add(new NGTInviter { inviter = FriendOf(d, inviter, conn.Account.UserID) });
                    }
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckFriendRecvs, PkgHelper.RESULT_OK, ack);
        }

        static void FriendSearch(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqAckFriendInvite req = Dispatcher.Read<NGReqAckFriendInvite>(body);
            Account found = d.Store.FindByUserID(req.uid);
            if (conn.Role == null || found == null || found.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFriendSearch, Refused, null);
                return;
            }
            NGReqAckFriendSearch ack = new NGReqAckFriendSearch();
            ack.friend = FriendOf(d, found, conn.Account.UserID);
            conn.Send((int)NET_ID_DEFINE.ID.AckFriendSearch, PkgHelper.RESULT_OK, ack);
        }

        static void FriendInvite(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqAckFriendInvite req = Dispatcher.Read<NGReqAckFriendInvite>(body);
            Role role = conn.Role;
            Account to = d.Store.FindByUserID(req.uid);
            if (role == null || to == null || to.Role == null || to == conn.Account || role.Friends.Contains(req.uid))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFriendInvite, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                if (!to.Role.FriendInvites.Contains(conn.Account.UserID))
                {
                    to.Role.FriendInvites.Add(conn.Account.UserID);
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckFriendInvite, PkgHelper.RESULT_OK, new NGReqAckFriendInvite { uid = req.uid });
        }

        static void FriendReply(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqAckFriendReply req = Dispatcher.Read<NGReqAckFriendReply>(body);
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFriendReply, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                List<uint> answered = new List<uint>();
                foreach (uint uid in role.FriendInvites)
                {
                    if (uid == req.uid || req.cmd == (byte)global::FriendReply.AllRefuse)
                    {
                        answered.Add(uid);
                    }
                }
                foreach (uint uid in answered)
                {
                    role.FriendInvites.Remove(uid);
                    Account inviter = d.Store.FindByUserID(uid);
                    if (req.cmd == (byte)global::FriendReply.Agree && inviter != null && inviter.Role != null && !role.Friends.Contains(uid))
                    {
                        role.Friends.Add(uid);
                        inviter.Role.Friends.Add(conn.Account.UserID);
                    }
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckFriendReply, PkgHelper.RESULT_OK, new NGReqAckFriendReply { uid = req.uid, cmd = req.cmd });
        }

        static TChatUser ChatUserOf(Account account)
        {
            return new TChatUser { id = account.UserID, name = account.Role.Name, level = (ushort)account.Role.Level, tid = account.Role.PicID };
        }

        static void BlackList(Dispatcher d, Connection conn)
        {
            GSTAckBlackList ack = new GSTAckBlackList();
            foreach (uint uid in conn.Role.Blacklist)
            {
                Account other = d.Store.FindByUserID(uid);
                if (other != null && other.Role != null)
                {
                    ack.users.Add(ChatUserOf(other));
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckBlackList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>Another player put on the role's blacklist, refused for the role itself or one on it already.</summary>
        static void AddBlack(Dispatcher d, Connection conn, byte[] body)
        {
            GSTReqAddBlack req = Dispatcher.Read<GSTReqAddBlack>(body);
            Role role = conn.Role;
            Account other = d.Store.FindByUserID(req.uid);
            if (other == null || other.Role == null || other == conn.Account || role.Blacklist.Contains(req.uid))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckAddBlack, Refused, null);
                return;
            }
            d.Store.Change(() => role.Blacklist.Add(req.uid));
            conn.Send((int)NET_ID_DEFINE.ID.AckAddBlack, PkgHelper.RESULT_OK, new GSTAckAddBlack { user = ChatUserOf(other) });
        }

        static void DelBlack(Dispatcher d, Connection conn, byte[] body)
        {
            GSTReqDelBlack req = Dispatcher.Read<GSTReqDelBlack>(body);
            Role role = conn.Role;
            if (!role.Blacklist.Contains(req.uid))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckDelBlack, Refused, null);
                return;
            }
            d.Store.Change(() => role.Blacklist.Remove(req.uid));
            conn.Send((int)NET_ID_DEFINE.ID.AckDelBlack, PkgHelper.RESULT_OK, new GSTAckDelBlack { uid = req.uid });
        }

        #endregion

        #region chat and share

        static void Chat(Dispatcher d, Connection conn, byte[] body)
        {
            GSTReqChat req = Dispatcher.Read<GSTReqChat>(body);
            Role role = conn.Role;
            if (role == null || string.IsNullOrEmpty(req.text))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckChat, Refused, null);
                return;
            }
            if (req.channel == ChatPrivate)
            {
                Account to = d.Store.FindByUserID(req.uid);
                if (to == null || to.Role == null)
                {
                    conn.Send((int)NET_ID_DEFINE.ID.AckChat, Refused, null);
                    return;
                }
                d.Store.Change(() => to.Role.ChatLines.Add(new ChatLine
                {
                    FromID = conn.Account.UserID,
                    FromName = role.Name,
                    FromLevel = role.Level,
                    FromPic = role.PicID,
                    Text = req.text,
                    Time = PlayerStore.Now(),
                }));
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckChat, PkgHelper.RESULT_OK, null);
        }

        static void ChatLog(Connection conn)
        {
            Role role = conn.Role;
            GSTAckGetChatPrivate ack = new GSTAckGetChatPrivate();
            if (role != null)
            {
                foreach (ChatLine line in role.ChatLines)
                {
                    TChatMsg msg = new TChatMsg();
                    msg.user = new TChatUser { id = line.FromID, name = line.FromName, level = (ushort)line.FromLevel, tid = line.FromPic };
                    msg.text = line.Text;
                    msg.stime = line.Time;
                    msg.type = ChatReceived;
                    ack.msg.Add(msg);
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckChatLog, PkgHelper.RESULT_OK, ack);
        }

        public static void ShareInfo(Connection conn)
        {
            Role role = conn.Role;
            NGAckShareInfo ack = new NGAckShareInfo();
            ack.shareOpen = 1;
            ack.shareStatus = role != null ? role.ShareStatus : 0;
            conn.Send((int)NET_ID_DEFINE.ID.AckShareInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The share is reported once (status 0 to 1), which sends the role a system mail about it,
        /// then its reward taken once (1 to 2).
        /// </summary>
        static void ShareStep(Dispatcher d, Connection conn, uint from, uint to, NET_ID_DEFINE.ID ackId)
        {
            Role role = conn.Role;
            if (role == null || role.ShareStatus != from)
            {
                conn.Send((int)ackId, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.ShareStatus = to;
                if (ackId == NET_ID_DEFINE.ID.AckShareReport)
                {
                    role.LastMailID++;
                    role.Mails.Add(new MailState { Id = role.LastMailID, Type = MailTypeSystem, Time = PlayerStore.Now(), SenderName = "System", Title = "Share", Body = "Thanks for sharing." });
                }
            });
            conn.Send((int)ackId, PkgHelper.RESULT_OK, null);
        }

        #endregion
    }
}
