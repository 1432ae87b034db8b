// Stand-in for the game's online server (the HTTP service behind OnlineController: users, level
// records and their rankings, the award-rank matches with their leaderboards, prizes and AI lists, the
// replay files, the SMS check). An HTTP server on 127.0.0.1 that answers each action from what it has
// been sent, kept in memory, in the game's own request and response beans. It runs a few award-rank
// matches of its own, dated around today, on the game's tracks, cars and exam ticket price.
// Paths: POST d2/<action> (JSON body, JSON answer); POST projects/replay?matchId=&userId=&fileName=
// (a record file); GET replay/<matchId>/<fileName>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using fastJSON;

namespace GameServer
{
    public class OnlineServer
    {
        public const int STATE_UNBEGIN = 0, STATE_ING = 1, STATE_REVIEW = 2, STATE_AWARD = 3;

        private static readonly JSONParameters Param = new JSONParameters { UseExtensions = false, SerializeNullValues = false };

        private readonly object sync = new object();
        private readonly int port;
        private HttpListener listener;
        private int nextId = 1001;
        private readonly Dictionary<int, EntityUserInfo> users = new Dictionary<int, EntityUserInfo>();
        private readonly List<EntityRecord> records = new List<EntityRecord>();
        private readonly List<Match> matches = new List<Match>();
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

        /// <summary>The base address that the game's setting GAME_SERVER_URL names.</summary>
        public string Url { get { return "http://127.0.0.1:" + port + "/"; } }

        /// <summary>What the SMS check answers.</summary>
        public bool SmsSupport = true;

        /// <summary>Each request received: the action and its JSON body.</summary>
        public readonly List<KeyValuePair<string, string>> Received = new List<KeyValuePair<string, string>>();

        public OnlineServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            AddMatches(DateTime.UtcNow);
        }

        /// <summary>A server on a free port, started.</summary>
        public static OnlineServer StartNew()
        {
            OnlineServer server = new OnlineServer();
            server.Start();
            return server;
        }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add(Url);
            listener.Start();
            HttpListener http = listener;
            new Thread(() => Listen(http)) { IsBackground = true, Name = "GameServer" }.Start();
        }

        public void Stop()
        {
            if (listener != null) listener.Close();
            listener = null;
        }

        private void Listen(HttpListener http)
        {
            while (http.IsListening)
            {
                HttpListenerContext context;
                try { context = http.GetContext(); }
                catch (Exception) { return; }
                try { Handle(context); }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    Write(context, Encoding.UTF8.GetBytes(e.Message));
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.Trim('/');
            byte[] body;
            using (MemoryStream data = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(data);
                body = data.ToArray();
            }
            byte[] answer = null;
            lock (sync)
            {
                if (path.StartsWith("d2/"))
                {
                    string action = path.Substring(3), json = Encoding.UTF8.GetString(body);
                    lock (Received) Received.Add(new KeyValuePair<string, string>(action, json));
                    object response = Answer(action, json);
                    if (response != null) answer = Encoding.UTF8.GetBytes(JSON.ToJSON(response, Param));
                }
                else if (path == "projects/replay" && context.Request.HttpMethod == "POST")
                {
                    answer = StoreReplay(context.Request.QueryString, body);
                }
                else if (path.StartsWith("replay/"))
                {
                    files.TryGetValue(path.Substring(7), out answer);
                }
            }
            if (answer == null) context.Response.StatusCode = 404;
            Write(context, answer ?? new byte[0]);
        }

        private static void Write(HttpListenerContext context, byte[] data)
        {
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        private static T Read<T>(string json)
        {
            return JSON.ToObject<T>(json, Param);
        }

        private object Answer(string action, string json)
        {
            switch (action)
            {
                case "user": return UpdateUser(Read<RequestUserUpdate>(json));
                case "userQuery": return QueryUsers(Read<RequestUserQuery>(json));
                case "record": return UpdateRecord(Read<EntityRecord>(json));
                case "recordQuery": return QueryRecords(Read<RequestRecordQuery>(json));
                case "update": return Update(Read<RequestUpdate>(json));
                case "match": return ListMatches(Read<RequestUploadAwardRankRecode>(json).userId);
                case "matchNewUser": return ListMatchesNewUser(Read<RequestAwardRankUpdate>(json));
                case "matchStart": return StartMatch(Read<RequestUploadAwardRankRecode>(json));
                case "matchFinish": return FinishMatch(Read<RequestUploadAwardRankRecode>(json));
                case "matchRank": return RankMatch(Read<RequestUploadAwardRankRecode>(json));
                case "getAward": return GetAward(Read<RequestUploadAwardRankRecode>(json));
                case "smsSupport": return new ResponseSmsSupport { status = 0, support = SmsSupport };
            }
            return null;
        }

        // ---- users and level records ----

        private ResponseUserUpdate UpdateUser(RequestUserUpdate request)
        {
            if (request == null) return new ResponseUserUpdate { status = (int)OnlineController.Error.SERVER_ERROR };
            EntityUserInfo user;
            if (request.id == null)
            {
                user = new EntityUserInfo { id = nextId++ };
                users[user.id.Value] = user;
            }
            else if (!users.TryGetValue(request.id.Value, out user))
            {
                return new ResponseUserUpdate { status = (int)OnlineController.Error.RESULT_INVALID_USERID };
            }
            user.name = request.name ?? user.name;
            user.icon = request.icon ?? user.icon;
            user.imei = request.imei ?? user.imei;
            user.imsi = request.imsi ?? user.imsi;
            user.skill = request.skillPoint ?? user.skill;
            user.star = request.starCount ?? user.star;
            user.exam = request.examPassCount ?? user.exam;
            user.coin = request.coinCount ?? user.coin;
            user.n2o = request.n2oCount ?? user.n2o;
            user.smsPay = request.smsPay ?? user.smsPay;
            user.thirdPay = request.thirdPay ?? user.thirdPay;
            user.wealth = request.wealth ?? user.wealth;
            if (request.carIds != null) user.car = request.carIds.Length;
            if (request.paintIds != null) user.paint = request.paintIds.Length;
            return new ResponseUserUpdate { status = 0, userId = user.id };
        }

        /// <summary>The users ranked by skill points (queryType 0) or wealth (1).</summary>
        private ResponseUserQuery QueryUsers(RequestUserQuery request)
        {
            Func<EntityUserInfo, int> key = u => (request.queryType == 1 ? u.wealth : u.skill) ?? 0;
            List<EntityUserInfo> ranked = users.Values.OrderByDescending(key).ThenBy(u => u.id).ToList();
            ResponseUserQuery response = new ResponseUserQuery();
            response.userList = Page(ranked, ranked.FindIndex(u => u.id == request.userId), request, response);
            return response;
        }

        private ResponseRecordUpdate UpdateRecord(EntityRecord record)
        {
            if (record == null || record.levelId == null || record.t == null)
                return new ResponseRecordUpdate { status = (int)OnlineController.Error.SERVER_ERROR };
            if (record.uid == null || !users.ContainsKey(record.uid.Value))
                return new ResponseRecordUpdate { status = (int)OnlineController.Error.RESULT_INVALID_USERID };
            EntityRecord best = records.Find(r => r.uid == record.uid && r.levelId == record.levelId && r.cid == record.cid);
            if (best == null)
            {
                best = record;
                best.id = nextId++;
                records.Add(best);
            }
            else if (record.t < best.t)
            {
                record.id = best.id;
                records[records.IndexOf(best)] = best = record;
            }
            return new ResponseRecordUpdate { status = 0, raceId = best.id };
        }

        /// <summary>The records of a level (of one car, when carId is given), fastest first.</summary>
        private ResponseRecordQuery QueryRecords(RequestRecordQuery request)
        {
            List<EntityRecord> ranked = records.Where(r => r.levelId == request.levelId && (request.carId == null || r.cid == request.carId))
                .OrderBy(r => r.t).ThenBy(r => r.id).ToList();
            ResponseRecordQuery response = new ResponseRecordQuery();
            response.recordList = Page(ranked, ranked.FindIndex(r => r.uid == request.userId), request, response);
            return response;
        }

        private ResponseUpdate Update(RequestUpdate request)
        {
            ResponseUpdate response = new ResponseUpdate { status = 0 };
            if (request.user != null)
            {
                response.user = UpdateUser(request.user);
                if (response.user.status != 0) return new ResponseUpdate { status = response.user.status };
            }
            if (request.records != null)
            {
                response.records = new ResponseRecordUpdate[request.records.Length];
                for (int i = 0; i < request.records.Length; i++)
                {
                    if (request.records[i] != null && request.records[i].uid == null && response.user != null)
                        request.records[i].uid = response.user.userId;
                    response.records[i] = UpdateRecord(request.records[i]);
                }
            }
            return response;
        }

        /// <summary>One page of a ranking: the page asked for, or the one around the user's place.</summary>
        private static List<T> Page<T>(List<T> ranked, int myPosition, RequestQueryBase request, ResponseQueryBase response)
        {
            int size = request.pageSize ?? 10;
            int offset = request.pageOffset ?? Math.Max(0, myPosition - size / 2);
            response.status = 0;
            response.myPosition = myPosition;
            response.totalCount = ranked.Count;
            response.pageOffset = offset;
            return ranked.Skip(offset).Take(size).ToList();
        }

        // ---- award-rank matches ----

        private class Entry
        {
            public int userId;
            public string userName;
            public int icon, skill, carId, carLevel, carPaint, time, n2o, crash;
            public string replayFile;
            public int replaySize;
        }

        private class Match
        {
            public EntityAwardRank info;
            public readonly List<Entry> entries = new List<Entry>();
            public readonly HashSet<int> claimed = new HashSet<int>();

            public int State
            {
                get
                {
                    long now = Millis(DateTime.UtcNow);
                    if (now < info.begin) return STATE_UNBEGIN;
                    if (now < info.end) return STATE_ING;
                    if (now < info.end + 86400000L) return STATE_REVIEW;
                    return STATE_AWARD;
                }
            }

            public List<Entry> Ranked()
            {
                return entries.OrderBy(e => e.time).ThenBy(e => e.userId).ToList();
            }
        }

        private static long Millis(DateTime utc)
        {
            return (long)(utc - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        // Four matches: one ended with its prizes to claim, a free one and one paid in coins (the exam
        // ticket's price) running, and one that begins tomorrow. Rivals have run the older ones.
        private void AddMatches(DateTime now)
        {
            ShopInfo ticket = LevelInfoData.datas.First(l => l.TicketInfo != null).TicketInfo;
            CarInfo lastCar = CarInfoData.datas[CarInfoData.datas.Length - 1];
            AddMatch(1, "Award Cup", now.AddDays(-6), now.AddDays(-2), 0, 0, 0, LimitInfoData.LIMIT_NONE, 0);
            AddMatch(2, "Free Cup", now.AddDays(-1), now.AddDays(3), 1, 0, 0, LimitInfoData.LIMIT_NONE, 0);
            AddMatch(3, "Coin Cup", now.AddDays(-1), now.AddDays(4), 2, 2, ticket.PharseCurrency, LimitInfoData.LIMIT_NONE, 0);
            AddMatch(4, "Next Cup", now.AddDays(1), now.AddDays(6), 0, 2, ticket.PharseCurrency, LimitInfoData.LIMIT_CAR_ONLY, lastCar.GID);
            string[] rivals = { "Blaze", "Comet", "Drift King", "Turbo" };
            for (int m = 0; m < 3; m++)
            {
                for (int i = 0; i < rivals.Length - m; i++)
                {
                    CarInfo car = CarInfoData.datas[i % CarInfoData.datas.Length];
                    matches[m].entries.Add(new Entry { userId = 1 + i, userName = rivals[i], icon = i, skill = 100 * i, carId = car.GID, carLevel = i, carPaint = car.PaintArray[0].GID, time = 9000 + 350 * i, n2o = 2 + i, crash = i });
                }
            }
        }

        private void AddMatch(int no, string name, DateTime begin, DateTime end, int track, int costType, int cost, int limitType, int limitValue)
        {
            EntityAwardRank info = new EntityAwardRank();
            info.matchId = 1000 + no;
            info.name = name;
            info.begin = Millis(begin);
            info.end = Millis(end);
            info.costType = costType;
            info.costValue = cost;
            info.skillPoint = 10;
            TrackInfo trackInfo = TrackInfoData.datas[track % TrackInfoData.datas.Length];
            info.trackId = trackInfo.GID;
            info.trackLap = 2 + no % 2;
            info.trackDir = no % 2;
            info.carLimitType = LimitInfoData.datas[limitType].GID;
            info.carLimitValue = limitValue;
            matches.Add(new Match { info = info });
        }

        private static readonly int[] PrizeCoins = { 0, 5000, 2000 };

        // The top three with their prizes, then the user's own row (isUser; matchNo 0 when not ranked).
        private List<EntityAwardRankResult> AwardList(Match match, int? userId)
        {
            List<Entry> ranked = match.Ranked();
            List<EntityAwardRankResult> list = new List<EntityAwardRankResult>();
            for (int i = 0; i < 3 && i < ranked.Count; i++) list.Add(Result(ranked[i], i, false));
            int mine = ranked.FindIndex(e => e.userId == userId);
            list.Add(mine < 0 ? new EntityAwardRankResult { isUser = true, matchNo = 0, awardType = 0 } : Result(ranked[mine], mine, true));
            return list;
        }

        private static EntityAwardRankResult Result(Entry entry, int place, bool isUser)
        {
            EntityAwardRankResult result = new EntityAwardRankResult { userName = entry.userName, matchNo = place + 1, matchTime = entry.time, isUser = isUser, awardType = 0 };
            if (place == 0)
            {
                CarInfo car = CarInfoData.datas[CarInfoData.datas.Length - 1];
                result.awardType = 2;
                result.awardGid = car.GID;
                result.awardNum = 1;
                result.award = car.Alias;
            }
            else if (place < 3)
            {
                result.awardType = 1;
                result.awardNum = PrizeCoins[place];
                result.award = PrizeCoins[place] + " coins";
            }
            return result;
        }

        private EntityAwardRank MatchInfo(Match match, int? userId)
        {
            EntityAwardRank info = match.info;
            EntityAwardRank copy = new EntityAwardRank
            {
                matchId = info.matchId, name = info.name, begin = info.begin, end = info.end, costType = info.costType, costValue = info.costValue,
                skillPoint = info.skillPoint, trackId = info.trackId, trackLap = info.trackLap, trackDir = info.trackDir,
                carLimitType = info.carLimitType, carLimitValue = info.carLimitValue, state = match.State,
            };
            copy.awardList = AwardList(match, userId);
            return copy;
        }

        private ResponseAwardRank ListMatches(int? userId)
        {
            return new ResponseAwardRank { status = 0, curDate = Millis(DateTime.UtcNow), matchList = matches.Select(m => MatchInfo(m, userId)).ToList() };
        }

        private ResponseAwardRankUpdate ListMatchesNewUser(RequestAwardRankUpdate request)
        {
            ResponseUserUpdate user = UpdateUser(request.userUpdateReq);
            return new ResponseAwardRankUpdate { status = user.status, userUpdateRsp = user, matchQueryRsp = ListMatches(user.userId) };
        }

        // The match asked for, with the user known: else the error status.
        private int Find(RequestUploadAwardRankRecode request, out Match match)
        {
            match = matches.Find(m => m.info.matchId == request.matchId);
            if (request.userId == null || !users.ContainsKey(request.userId.Value)) return (int)OnlineController.Error.RESULT_INVALID_USERID;
            if (match == null) return (int)OnlineController.Error.RESULT_INVALID_MATCHID;
            return 0;
        }

        /// <summary>The rivals of a match start: the best runs so far, filled up with the game's AI cars.</summary>
        private ResponseAIInfo StartMatch(RequestUploadAwardRankRecode request)
        {
            Match match;
            int status = Find(request, out match);
            if (status == 0 && match.State != STATE_ING) status = (int)OnlineController.Error.RESULT_MATCH_FINISHED;
            if (status != 0) return new ResponseAIInfo { status = status };
            List<EntityAwardRankAIInfo> ais = new List<EntityAwardRankAIInfo>();
            foreach (Entry e in match.Ranked().Where(e => e.userId != request.userId).Take(5))
                ais.Add(new EntityAwardRankAIInfo { aiName = e.userName, aiIcon = e.icon, carId = e.carId, carLevel = e.carLevel, carPaint = e.carPaint, n2oCount = e.n2o, crashCount = e.crash, skillPoint = e.skill });
            for (int i = ais.Count; i < 5; i++)
            {
                CarInfo car = CarInfoData.datas[i % CarInfoData.datas.Length];
                ais.Add(new EntityAwardRankAIInfo { aiName = "AI " + (i + 1), aiIcon = i, carId = car.GID, carLevel = 0, carPaint = car.PaintArray[0].GID, n2oCount = 3, crashCount = 4, skillPoint = 0 });
            }
            return new ResponseAIInfo { status = 0, aiList = ais };
        }

        /// <summary>A run's result: kept when it is the user's best, who then uploads its record file to recordPath.</summary>
        private ResponseAwardRankRecode FinishMatch(RequestUploadAwardRankRecode request)
        {
            Match match;
            int status = Find(request, out match);
            if (status == 0 && match.State != STATE_ING) status = (int)OnlineController.Error.RESULT_MATCH_FINISHED;
            if (status != 0) return new ResponseAwardRankRecode { status = status };
            EntityUserInfo user = users[request.userId.Value];
            Entry entry = match.entries.Find(e => e.userId == request.userId);
            string recordPath = null;
            if (entry == null || request.matchTime < entry.time)
            {
                if (entry == null) match.entries.Add(entry = new Entry { userId = request.userId.Value });
                entry.userName = request.userName ?? user.name;
                entry.icon = user.icon ?? 0;
                entry.skill = user.skill ?? 0;
                entry.time = request.matchTime ?? 0;
                entry.carId = request.carId ?? 0;
                entry.carLevel = request.carLevel ?? 0;
                entry.carPaint = request.carPaint ?? 0;
                entry.n2o = request.n2oCount ?? 0;
                entry.crash = request.crashCount ?? 0;
                entry.replayFile = null;
                entry.replaySize = 0;
                recordPath = request.matchId + "_" + request.userId + "_" + entry.time + ".z7";
            }
            return new ResponseAwardRankRecode { status = 0, recordPath = recordPath, awardList = AwardList(match, request.userId) };
        }

        private ResponseAwarkRankQuery RankMatch(RequestUploadAwardRankRecode request)
        {
            Match match;
            int status = Find(request, out match);
            if (status != 0) return new ResponseAwarkRankQuery { status = status };
            List<Entry> ranked = match.Ranked();
            int mine = ranked.FindIndex(e => e.userId == request.userId);
            ResponseAwarkRankQuery response = new ResponseAwarkRankQuery();
            response.rankList = Page(ranked, mine < 0 ? -2 : mine, request, response).Select(e => new EntityAwardRankItem
            {
                userId = e.userId, userName = e.userName, userIcon = e.icon, skillPoint = e.skill, carId = e.carId, matchTime = e.time,
                n2oCount = e.n2o, crashCount = e.crash, replayFile = e.replayFile, replaySize = e.replaySize,
            }).ToList();
            return response;
        }

        /// <summary>A prize of an ended match, claimed once by a user of the top three.</summary>
        private ResponseQueryBase GetAward(RequestUploadAwardRankRecode request)
        {
            Match match;
            int status = Find(request, out match);
            if (status == 0 && match.State != STATE_AWARD) status = (int)OnlineController.Error.RESULT_INVALID_MATCHID;
            if (status == 0 && match.Ranked().FindIndex(e => e.userId == request.userId) is int place && (place < 0 || place > 2))
                status = (int)OnlineController.Error.RESULT_NO_MATCH;
            if (status == 0 && !match.claimed.Add(request.userId.Value)) status = (int)OnlineController.Error.RESULT_ALREADY_AWARD;
            return new ResponseQueryBase { status = status };
        }

        /// <summary>Places a run of a user in a match, as if run before it ended (a server's own data).</summary>
        public void AddRun(int matchId, int userId, string userName, int time)
        {
            lock (sync)
            {
                matches.Find(m => m.info.matchId == matchId).entries.Add(new Entry { userId = userId, userName = userName, time = time, carId = CarInfoData.datas[0].GID });
            }
        }

        // ---- record files ----

        private byte[] StoreReplay(System.Collections.Specialized.NameValueCollection query, byte[] data)
        {
            int matchId, userId;
            string fileName = query["fileName"];
            if (!int.TryParse(query["matchId"], out matchId) || !int.TryParse(query["userId"], out userId) || string.IsNullOrEmpty(fileName)) return null;
            Match match = matches.Find(m => m.info.matchId == matchId);
            Entry entry = match == null ? null : match.entries.Find(e => e.userId == userId);
            if (entry == null) return null;
            files[matchId + "/" + fileName] = data;
            entry.replayFile = fileName;
            entry.replaySize = data.Length;
            return Encoding.UTF8.GetBytes("{\"status\":0}");
        }
    }
}
