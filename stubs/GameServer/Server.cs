// Stand-in for the game's PHP server (the db_bloodwarrior/*.php endpoints that DHGlobal.GetURL names).
// The engine stand-in's WWW hands it every request for the server host, in-process. It keeps its stores (the
// login table, black list, used coupons, rank records, waiting gifts and mails, refunds, restores, master keys,
// mission-check dates) in one file, server.json in the folder GAME_SERVER_DIR names: read when it starts, written
// when a store changes, so every start on the machine talks to the same server. It answers each endpoint in the
// format its caller parses, from what it holds. Nobody is black-listed, no event runs, no coupon, gift, mail,
// refund, master key or account restore exists and no purchase is valid unless a setting or a test puts it here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public static class Server
	{
		// Settings: GAME_SERVER_HOST (default game-api.example), GAME_SERVER_DIR (default ./GameServer),
		// GAME_SERVER_EVENT (the event line), GAME_SERVER_BLACKLIST ("name,uuid,..."), GAME_SERVER_COUPONS
		// ("NUMBER=key:value,..."), and the entries taken into the stores once: GAME_SERVER_GIFTS, GAME_SERVER_MAILS
		// ("NAME=GEMS,..."), GAME_SERVER_REFUNDS ("NAME=GEMS"), GAME_SERVER_RESTORES
		// ("NAME/PASSWORD=lv:10&gem:100&..."), GAME_SERVER_MASTER_KEYS ("NAME/KEY=1", "NAME/KEY=2:GOLD", ...).
		public static string Host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "game-api.example";
		static readonly string StoreFile = Path.Combine(StoreFolder(), "server.json");
		static readonly string EventLine = Environment.GetEnvironmentVariable("GAME_SERVER_EVENT");

		static readonly HashSet<string> ListedBySetting = new HashSet<string>();
		public static readonly Dictionary<string, string> Coupons = new Dictionary<string, string>();	// number -> "key=value"
		public static bool PurchasesValid;			// only a test sets it: verify_market_in_app answers 1
		public static readonly List<string> Log = new List<string>();

		// The stores kept in the file.
		public static readonly Dictionary<string, Dictionary<string, string>> Logins;		// name -> uuid, member_id
		static int nextMemberId;
		public static readonly HashSet<string> BlackList;									// names and uuids
		public static readonly HashSet<string> UsedCoupons;									// name + "/" + number
		public static readonly Dictionary<string, IDictionary<string, string>> WorldRanks;
		public static readonly Dictionary<string, IDictionary<string, string>> ExploreRanks;
		public static readonly Dictionary<string, IDictionary<string, string>> TimeAttackRanks;
		public static readonly Dictionary<string, List<string>> Gifts;						// name -> waiting replies ("gem=N")
		public static readonly Dictionary<string, List<string>> Mails;						// name -> waiting replies ("gem=N")
		public static readonly Dictionary<string, int> Refunds;								// name -> gems
		public static readonly Dictionary<string, string> Restores;							// name + "/" + password -> reply
		public static readonly Dictionary<string, string> MasterKeys;						// name + "/" + key -> reply ("1", "2=N", ...)
		public static readonly Dictionary<string, string> MissionChecks;					// name -> date of the last check
		static readonly HashSet<string> Imported;									// setting entries already taken in

		// Reads the file, then the settings.
		static Server()
		{
			JsonElement root = File.Exists(StoreFile) ? JsonDocument.Parse(File.ReadAllText(StoreFile)).RootElement : new JsonElement();
			Logins = Read<Dictionary<string, Dictionary<string, string>>>(root, "Logins");
			nextMemberId = Math.Max(1001, Read<int>(root, "NextMemberId"));
			BlackList = Read<HashSet<string>>(root, "BlackList");
			UsedCoupons = Read<HashSet<string>>(root, "UsedCoupons");
			WorldRanks = Read<Dictionary<string, IDictionary<string, string>>>(root, "WorldRanks");
			ExploreRanks = Read<Dictionary<string, IDictionary<string, string>>>(root, "ExploreRanks");
			TimeAttackRanks = Read<Dictionary<string, IDictionary<string, string>>>(root, "TimeAttackRanks");
			Gifts = Read<Dictionary<string, List<string>>>(root, "Gifts");
			Mails = Read<Dictionary<string, List<string>>>(root, "Mails");
			Refunds = Read<Dictionary<string, int>>(root, "Refunds");
			Restores = Read<Dictionary<string, string>>(root, "Restores");
			MasterKeys = Read<Dictionary<string, string>>(root, "MasterKeys");
			MissionChecks = Read<Dictionary<string, string>>(root, "MissionChecks");
			Imported = Read<HashSet<string>>(root, "Imported");

			foreach (string entry in Setting("GAME_SERVER_BLACKLIST"))
				ListedBySetting.Add(entry);
			foreach (string entry in Setting("GAME_SERVER_COUPONS"))
			{
				int eq = entry.IndexOf('=');
				if (eq > 0)
					Coupons[entry.Substring(0, eq)] = entry.Substring(eq + 1).Replace(':', '=');
			}
			int imported = Imported.Count;
			foreach (KeyValuePair<string, string> entry in Import("GAME_SERVER_GIFTS"))
				Wait(Gifts, entry.Key, "gem=" + entry.Value);
			foreach (KeyValuePair<string, string> entry in Import("GAME_SERVER_MAILS"))
				Wait(Mails, entry.Key, "gem=" + entry.Value);
			foreach (KeyValuePair<string, string> entry in Import("GAME_SERVER_REFUNDS"))
				Refunds[entry.Key] = int.Parse(entry.Value);
			foreach (KeyValuePair<string, string> entry in Import("GAME_SERVER_RESTORES"))
				Restores[entry.Key] = entry.Value;
			foreach (KeyValuePair<string, string> entry in Import("GAME_SERVER_MASTER_KEYS"))
				MasterKeys[entry.Key] = entry.Value;
			if (Imported.Count != imported)
				Save();
		}

		static string StoreFolder()
		{
			string path = Environment.GetEnvironmentVariable("GAME_SERVER_DIR");
			return Path.GetFullPath(string.IsNullOrEmpty(path) ? "GameServer" : path);
		}

		static T Read<T>(JsonElement root, string key) where T : new()
		{
			JsonElement value;
			if (root.ValueKind == JsonValueKind.Object && root.TryGetProperty(key, out value))
				return value.Deserialize<T>();
			return new T();
		}

		static void Save()
		{
			var stores = new Dictionary<string, object>
			{
				{ "Logins", Logins }, { "NextMemberId", nextMemberId }, { "BlackList", BlackList }, { "UsedCoupons", UsedCoupons },
				{ "WorldRanks", WorldRanks }, { "ExploreRanks", ExploreRanks }, { "TimeAttackRanks", TimeAttackRanks },
				{ "Gifts", Gifts }, { "Mails", Mails }, { "Refunds", Refunds }, { "Restores", Restores },
				{ "MasterKeys", MasterKeys }, { "MissionChecks", MissionChecks }, { "Imported", Imported },
			};
			Directory.CreateDirectory(Path.GetDirectoryName(StoreFile));
			File.WriteAllText(StoreFile, JsonSerializer.Serialize(stores, new JsonSerializerOptions { WriteIndented = true }));
		}

		// The reply, once the stores are written.
		static string Saved(string reply)
		{
			Save();
			return reply;
		}

		static IEnumerable<string> Setting(string name)
		{
			string value = Environment.GetEnvironmentVariable(name) ?? string.Empty;
			return value.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0);
		}

		// The "KEY=value" entries of a setting not taken in before (':' in the value read as '='); each is taken once,
		// so a gift, mail or refund given out is not given again at the next start.
		static List<KeyValuePair<string, string>> Import(string name)
		{
			var entries = new List<KeyValuePair<string, string>>();
			foreach (string entry in Setting(name))
			{
				int eq = entry.IndexOf('=');
				if (eq > 0 && Imported.Add(name + " " + entry))
					entries.Add(new KeyValuePair<string, string>(entry.Substring(0, eq), entry.Substring(eq + 1).Replace(':', '=')));
			}
			return entries;
		}

		static void Wait(Dictionary<string, List<string>> store, string name, string reply)
		{
			List<string> waiting;
			if (!store.TryGetValue(name, out waiting))
				store[name] = waiting = new List<string>();
			waiting.Add(reply);
		}

		public static bool Handles(string url)
		{
			Uri uri;
			return Uri.TryCreate(url, UriKind.Absolute, out uri) && string.Equals(uri.Host, Host, StringComparison.OrdinalIgnoreCase);
		}

		public static string Request(string url, IDictionary<string, string> form, out string error)
		{
			error = null;
			form = form ?? new Dictionary<string, string>();
			string path = new Uri(url).AbsolutePath;
			string page = path.Substring(path.LastIndexOf('/') + 1);
			Log.Add(page + " " + string.Join("&", form.Select(kv => kv.Key + "=" + kv.Value)));
			string name = Field(form, "name");
			switch (page)
			{
				case "LoadEvent.php": return string.IsNullOrEmpty(EventLine) ? "0:0:0:0:0:0" : EventLine;
				case "LoginID_Check.php": return Logins.ContainsKey(name) ? "1" : "0";
				case "AddLoginTable.php": return name.Length > 0 ? Login(name, form, "mem_id") : "OK";
				case "AddMemIdToLoginTable.php": return name.Length > 0 ? Login(name, form, "member_id") : "OK";
				case "CheckBlackList.php":
					return Listed(name) || Listed(Field(form, "uuid")) ? "1" : "0";
				case "AddBlackListUser.php":
					if (Field(form, "lock_status") != "1")
						return "OK";
					foreach (string entry in new[] { name, Field(form, "uuid") })
						if (entry.Length > 0)
							BlackList.Add(entry);
					return Saved("OK");
				case "verify_market_in_app.php": return PurchasesValid ? "1" : "0";
				case "Receive_Member_Id.php": return Saved((nextMemberId++).ToString());
				case "Masterkey_Value_Check.php": return MasterKeys.TryGetValue(name + "/" + Field(form, "pwd"), out string master) ? master : "0";
				// The refund control asks with the player's name; the master-key control asks with no name (a GET), so it
				// opens while the server holds any master key.
				case "Check_RefundList.php": return (form.ContainsKey("name") ? Refunds.ContainsKey(name) : MasterKeys.Count > 0) ? "1" : "0";
				case "Refund_GemStoreTable.php":
					return Refunds.TryGetValue(name, out int owed) && Int(form, "refund_gem") == owed && Refunds.Remove(name) ? Saved("1") : "0";
				case "ReceiveGiftItem.php": return Give(Gifts, name);
				case "Check_ServerMailBox.php": return Give(Mails, name);
				case "Check_Mission_Status.php": return MissionStatus(name);
				case "Check_Coupon_Number.php": return Coupon(name, Field(form, "coupon_num"));
				case "Reset_MyConditoin.php": return Restores.Remove(name + "/" + Field(form, "pass_word"), out string restore) ? Saved(restore) : "error=0";
				case "SaveScoreWorldRank_AOS.php": WorldRanks[name] = form; return Saved("OK");
				case "SaveExploreModeRank_AOS.php": ExploreRanks[name] = form; return Saved("OK");
				case "SaveTimeAttackRank_AOS.php": TimeAttackRanks[name] = form; return Saved("OK");
				case "LoadWorldRank_MyRank.php": return MyRank(WorldRanks, name, WorldOrder);
				case "LoadScoreWorldRank_AOS.php": return WorldRankList(name);
				case "LoadExploreMode_RankList_AOS.php": return RankList(ExploreRanks, ExploreOrder, "cleartime");
				case "Load_Explore_SelectedPlayerView_AOS.php":
					return form.ContainsKey("uuid") ? PlayerView(ExploreRanks, name) : MyRank(ExploreRanks, name, ExploreOrder);
				case "LoadTimeAttack_RankList_AOS.php": return RankList(TimeAttackRanks, TimeAttackOrder, "kill_count");
				case "LoadTimeAttack_MyRank.php": return MyRank(TimeAttackRanks, name, TimeAttackOrder);
				case "Load_TimeAttack_PlayerRank_AOS.php": return PlayerView(TimeAttackRanks, name);
				case "AddItembuy_gem.php": case "AddFreeItem_Ads.php": case "Skill_Cheat_Detect.php": case "AddBlackListCountTable.php":
				case "AddTotalGem.php": case "AddItemShop.php": case "AddMissionDone.php": case "ResetMission.php":
					return "OK";
			}
			error = "404 Not Found";
			return null;
		}

		static string Field(IDictionary<string, string> form, string key)
		{
			return form.TryGetValue(key, out string value) ? value : string.Empty;
		}

		// Unknown: -1; already used by this player: -2; else the coupon's "key=value".
		static string Coupon(string name, string number)
		{
			if (!Coupons.TryGetValue(number, out string reward))
				return "x=-1";
			return UsedCoupons.Add(name + "/" + number) ? Saved(reward) : "x=-2";
		}

		// The login table's row of the name: the device id, and the member id when the request carries one.
		static string Login(string name, IDictionary<string, string> form, string memberIdField)
		{
			Dictionary<string, string> row;
			if (!Logins.TryGetValue(name, out row))
				Logins[name] = row = new Dictionary<string, string>();
			row["uuid"] = Field(form, "uuid");
			if (form.ContainsKey(memberIdField))
				row["member_id"] = Field(form, memberIdField);
			return Saved("OK");
		}

		static bool Listed(string entry)
		{
			return entry.Length > 0 && (BlackList.Contains(entry) || ListedBySetting.Contains(entry));
		}

		// The player's next waiting gift or mail, given once; empty when none waits.
		static string Give(Dictionary<string, List<string>> store, string name)
		{
			List<string> waiting;
			if (!store.TryGetValue(name, out waiting))
				return string.Empty;
			string reply = waiting[0];
			waiting.RemoveAt(0);
			if (waiting.Count == 0)
				store.Remove(name);
			return Saved(reply);
		}

		// Against the date of the player's last check: d=1 on a new day, w=1 on a new week (weeks start on Monday),
		// m=1 on a new month. A player the server has not seen before starts with nothing to reset.
		static string MissionStatus(string name)
		{
			if (name.Length == 0)
				return "d=0&w=0&m=0";
			DateTime today = DateTime.Now.Date;
			string todayText = today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			string lastText;
			if (!MissionChecks.TryGetValue(name, out lastText) || lastText != todayText)
			{
				MissionChecks[name] = todayText;
				Save();
			}
			DateTime last = lastText == null ? today : DateTime.ParseExact(lastText, "yyyy-MM-dd", CultureInfo.InvariantCulture);
			int day = last != today ? 1 : 0;
			int week = WeekStart(last) != WeekStart(today) ? 1 : 0;
			int month = last.Year != today.Year || last.Month != today.Month ? 1 : 0;
			return "d=" + day + "&w=" + week + "&m=" + month;
		}

		static DateTime WeekStart(DateTime day)
		{
			return day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
		}

		static int Int(IDictionary<string, string> form, string key)
		{
			int.TryParse(Field(form, key), out int value);
			return value;
		}

		// Further chapter first, then the shorter time.
		static IEnumerable<KeyValuePair<string, IDictionary<string, string>>> WorldOrder(Dictionary<string, IDictionary<string, string>> store)
		{
			return store.OrderByDescending(r => Int(r.Value, "best_chp")).ThenBy(r => Int(r.Value, "best_second"));
		}

		// Deeper step first, then the shorter clear time.
		static IEnumerable<KeyValuePair<string, IDictionary<string, string>>> ExploreOrder(Dictionary<string, IDictionary<string, string>> store)
		{
			return store.OrderByDescending(r => Int(r.Value, "chpter")).ThenBy(r => Int(r.Value, "cleartime"));
		}

		// Higher level first, then more kills.
		static IEnumerable<KeyValuePair<string, IDictionary<string, string>>> TimeAttackOrder(Dictionary<string, IDictionary<string, string>> store)
		{
			return store.OrderByDescending(r => Int(r.Value, "chpter")).ThenByDescending(r => Int(r.Value, "kill_count"));
		}

		static int RankOf(Dictionary<string, IDictionary<string, string>> store, string name,
			Func<Dictionary<string, IDictionary<string, string>>, IEnumerable<KeyValuePair<string, IDictionary<string, string>>>> order)
		{
			int rank = 1;
			foreach (var record in order(store))
			{
				if (record.Key == name)
					return rank;
				rank++;
			}
			return 0;
		}

		// "name:rank", or the name alone when the player has no record.
		static string MyRank(Dictionary<string, IDictionary<string, string>> store, string name,
			Func<Dictionary<string, IDictionary<string, string>>, IEnumerable<KeyValuePair<string, IDictionary<string, string>>>> order)
		{
			int rank = RankOf(store, name, order);
			return rank > 0 ? name + ":" + rank : name;
		}

		static readonly string[] GearFields = { "hm_lv", "sh_lv", "pt_lv", "sd_lv", "ft_lv", "rg_lv", "nk_lv", "wp_lv" };

		// Records of 18 ':' fields, '$'-separated, then the caller's own rank as the last piece.
		static string WorldRankList(string name)
		{
			var records = WorldOrder(WorldRanks).Select(r =>
			{
				var f = r.Value;
				var fields = new List<string> { r.Key };
				fields.AddRange(GearFields.Select(k => Int(f, k).ToString()));
				fields.AddRange(new[] { Int(f, "player_lv"), Int(f, "atk_score"), Int(f, "def_score"), Int(f, "hp"), Int(f, "best_chp"),
					Int(f, "best_second"), Int(f, "pet") }.Select(v => v.ToString()));
				fields.Add(Field(f, "country_code"));
				fields.Add(Int(f, "wg_lv").ToString());
				return string.Join(":", fields);
			});
			return string.Join("$", records.Concat(new[] { RankOf(WorldRanks, name, WorldOrder).ToString() }));
		}

		// Records "name:helmet:lv:score:step:nation$", each closed by '$' (explore: score = clear time in seconds, step =
		// explore level; time attack: score = kill count, step = time-attack level).
		static string RankList(Dictionary<string, IDictionary<string, string>> store,
			Func<Dictionary<string, IDictionary<string, string>>, IEnumerable<KeyValuePair<string, IDictionary<string, string>>>> order, string score)
		{
			return string.Concat(order(store).Select(r => string.Join(":", r.Key, Int(r.Value, "hm_lv"), Int(r.Value, "player_lv"),
				Int(r.Value, score), Int(r.Value, "chpter"), Field(r.Value, "country_code")) + "$"));
		}

		// One player record of 17 ':' fields, closed by '$'; empty when the player has none.
		static string PlayerView(Dictionary<string, IDictionary<string, string>> store, string name)
		{
			if (!store.TryGetValue(name, out var f))
				return string.Empty;
			var fields = new List<string> { name };
			fields.AddRange(GearFields.Select(k => Int(f, k).ToString()));
			fields.AddRange(new[] { Int(f, "player_lv"), Int(f, "atk_score"), Int(f, "def_score"), 0, 0, Int(f, "pet"), Int(f, "hp"), Int(f, "wg_lv") }
				.Select(v => v.ToString()));
			return string.Join(":", fields) + "$";
		}
	}
}
