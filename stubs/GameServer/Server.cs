// Stand-in for the game's PHP server (the db_bloodwarrior/*.php endpoints that DHGlobal.GetURL names).
// The engine stand-in's WWW hands it every request for the server host, in-process. It keeps what the game
// sends in memory and answers each endpoint in the format its caller parses. Nobody is black-listed, no
// coupon, refund, master key or account restore exists and no purchase is valid unless a setting or a test puts
// it here; there are no gifts or server mails, and no mission is done.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public static class Server
	{
		// Settings: GAME_SERVER_HOST (default game-api.example), GAME_SERVER_BLACKLIST ("name,uuid,..."),
		// GAME_SERVER_COUPONS ("NUMBER=key:value,...", e.g. "NOR12345=nor:100").
		public static string Host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "game-api.example";

		public static readonly HashSet<string> BlackList = new HashSet<string>();
		public static readonly Dictionary<string, string> Coupons = new Dictionary<string, string>();	// number -> "key=value"
		public static readonly HashSet<string> UsedCoupons = new HashSet<string>();						// name + "/" + number
		public static readonly Dictionary<string, int> Refunds = new Dictionary<string, int>();		// name -> gems
		public static readonly Dictionary<string, string> Restores = new Dictionary<string, string>();	// name + "/" + password -> reply
		public static readonly Dictionary<string, string> MasterKeys = new Dictionary<string, string>();	// name + "/" + key -> reply ("1", "2=N", ...)
		public static bool PurchasesValid;			// only a test sets it: verify_market_in_app answers 1

		public static readonly HashSet<string> TakenNames = new HashSet<string>();
		public static readonly Dictionary<string, IDictionary<string, string>> WorldRanks = new Dictionary<string, IDictionary<string, string>>();
		public static readonly Dictionary<string, IDictionary<string, string>> ExploreRanks = new Dictionary<string, IDictionary<string, string>>();
		public static readonly Dictionary<string, IDictionary<string, string>> TimeAttackRanks = new Dictionary<string, IDictionary<string, string>>();
		public static readonly List<string> Log = new List<string>();
		static int nextMemberId = 1001;

		// Reads the settings.
		static Server()
		{
			foreach (string entry in Setting("GAME_SERVER_BLACKLIST"))
				BlackList.Add(entry);
			foreach (string entry in Setting("GAME_SERVER_COUPONS"))
			{
				int eq = entry.IndexOf('=');
				if (eq > 0)
					Coupons[entry.Substring(0, eq)] = entry.Substring(eq + 1).Replace(':', '=');
			}
		}

		static IEnumerable<string> Setting(string name)
		{
			string value = Environment.GetEnvironmentVariable(name) ?? string.Empty;
			return value.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0);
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
				case "LoadEvent.php": return "0:01:01:12:31:0";
				case "LoginID_Check.php": return TakenNames.Add(name) ? "0" : "1";
				case "CheckBlackList.php": return BlackList.Contains(name) || BlackList.Contains(Field(form, "uuid")) ? "1" : "0";
				case "verify_market_in_app.php": return PurchasesValid ? "1" : "0";
				case "Receive_Member_Id.php": return (nextMemberId++).ToString();
				case "Masterkey_Value_Check.php": return MasterKeys.TryGetValue(name + "/" + Field(form, "pwd"), out string master) ? master : "0";
				case "Check_RefundList.php": return Refunds.ContainsKey(name) ? "1" : "0";
				case "Refund_GemStoreTable.php": return Refunds.Remove(name) ? "1" : "0";
				case "ReceiveGiftItem.php": case "Check_ServerMailBox.php": case "check_push_event.php": return string.Empty;
				case "Check_Mission_Status.php": return "d=0&w=0&m=0";
				case "Check_Coupon_Number.php": return Coupon(name, Field(form, "coupon_num"));
				case "Reset_MyConditoin.php": return Restores.TryGetValue(name + "/" + Field(form, "pass_word"), out string restore) ? restore : "error=0";
				case "update_urls.json": return "{\"update_ios_url\":\"http://" + Host + "/update\",\"update_aos_url\":\"http://" + Host + "/update\"}";
				case "SaveScoreWorldRank_AOS.php": WorldRanks[name] = form; return "OK";
				case "SaveExploreModeRank_AOS.php": ExploreRanks[name] = form; return "OK";
				case "SaveTimeAttackRank_AOS.php": TimeAttackRanks[name] = form; return "OK";
				case "LoadWorldRank_MyRank.php": return MyRank(WorldRanks, name, WorldOrder);
				case "LoadScoreWorldRank_AOS.php": return WorldRankList(name);
				case "LoadExploreMode_RankList_AOS.php": return ExploreRankList();
				case "Load_Explore_SelectedPlayerView_AOS.php":
					return form.ContainsKey("uuid") ? PlayerView(ExploreRanks, name) : MyRank(ExploreRanks, name, ExploreOrder);
				case "Load_TimeAttack_PlayerRank_AOS.php": return PlayerView(TimeAttackRanks, name);
				case "AddLoginTable.php": case "AddItembuy_gem.php": case "AddFreeItem_Ads.php": case "AddMemIdToLoginTable.php":
				case "Skill_Cheat_Detect.php": case "AddBlackListUser.php": case "AddBlackListCountTable.php": case "AddTotalGem.php":
				case "AddItemShop.php": case "AddMissionDone.php": case "ResetMission.php":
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
			return UsedCoupons.Add(name + "/" + number) ? reward : "x=-2";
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

		// Records "name:helmet:lv:cleartime:step:nation$", each closed by '$'.
		static string ExploreRankList()
		{
			return string.Concat(ExploreOrder(ExploreRanks).Select(r => string.Join(":", r.Key, Int(r.Value, "hm_lv"), Int(r.Value, "player_lv"),
				Int(r.Value, "cleartime"), Int(r.Value, "chpter"), Field(r.Value, "country_code")) + "$"));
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
