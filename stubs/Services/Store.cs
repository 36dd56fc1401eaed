// Shared data store of the stand-in services in stubs/Services (SysManager, IdCard, Share, Query and the web site's services):
// one DataSet kept in App_Data/store.xml under the /UnionService application, made on first use from seed.xml.
// Callers take Store.Lock around every use (fastcgi serves requests concurrently) and call Save() after a change.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using MySqlConnector;

namespace UnionStubs
{
	public static class Store
	{
		public static readonly object Lock = new object();

		// One line per table, "Table: Id#, Col, ...": column 0 is the id; # int, $ number, @ bytes, ! date/time, else text.
		// More services add their tables here (and their seed rows to seed.xml); an existing store.xml picks up new tables, their seed rows and new columns on the next start.
		static readonly string[] Schema = {
			"Seq: Name, Last#",
			"Admin: AdminId#, Pwd@",
			"Library: LibId#, LibName, Description",
			"Depts: DeptId#, DeptName, Description, Kind#",
			"Jobs: JobId#, JobName, Description, Priority#, Kind#",
			"Users: UserId#, Name, Sex, BirthDay, DeptId#, JobId#, OfficeAddress, HomeAddress, OfficePhone, HomePhone, Mobile, Bp, BeginWorkTime, NowWorkTime, EduLevel, InParty, Nick, Rank, Nation, NativePlace, Email, ManageArea, LoginName, LoginKey@, Picture@, DelMark#",
			"Purviews: PurviewId#, ParentId#, PurviewName, WinWeb#",
			"PurviewDetail: DetailId#, PurviewId#, UserId#",
			"Computers: ComputerId#, PurviewId#, ComputerName, IpAddress, Description, DelMark#",
			"Rates: RateId#, PurviewId#, NormalRate$, NetRate$, OtherRate$, CautionMoney$, ChangeNormal#, ChangeOther#, Idiea#, Times$, FlyTimes$",
			"CptRoomRecords: RecordId#, ComeType#, PurviewId#, ComputerId#, StuNum, StuId#, BeginDate!, EndDate!, NormalTime#, OnlineTime#, NormalRate$, NetRate$, OtherRate$, Cost$, UserId#",
			"SpeechSeats: SpeechId#, PurviewId#, Name, Description, DelMark#, StuId#, InTime!",
			"SpeechDocs: DocId#, PurviewId#, DocNum, DocName, Pos, Nums#, OutNums#",
			"Borrows: BorrowId#, SpeechId#, DocId#, StuId#",
			"PayReasons: PayReasonId#, Reason, Type#",
			"Students: StuId#, StuNum, StuName, Sex, Age, DeptId#, JobId#, Address, Phone, Mobile, Bp, Resume, HomePage, Email, Balance$, StuKey@, DelMark#",
			"PaidRecords: PaidId#, Type#, StuId#, Cost$, PayDate!, Reason, UserId#",
			"OtherPays: OtherId#, StuId#, PayMoney$, PayDate!, Reason, PurviewId#, UserId#",
			"QuitCards: QuitId#, StuNum, StuName, DeptId#, JobId#, Balance$, QuitMoney$, QuitDate!, UserId#",
			"Janitors: JanitorId#, PurviewId#, StuNum, StuId#, InTime!, OutTime!, MemoInfo, UserId#",
			"Company: CompanyId#, Address, Phone, Fax",
			"WorkStates: WorkId#, Type#, Caption, Content, Editer, EditOffice, PutOutTime!",
			"CodeLib: CD#, Name",
			"ShareFiles: FileId#, Name, Type#, Provide, Content, State#, Accessory, UpdateTime!",
			"Persons: PersonId#, UserId#, Name, Sex, Job, CompanyName, CompanyAddress, CompanyHomePage, HomeAddress, OfficePhone, HomePhone, Mobile, Bp, Email",
			"DatePlans: PlanId#, UserId#, Subject, DateFrom, DateTo, Content, State#",
			"Counter: CounterId#, Count#",
		};

		// Id columns that point at another table's row; Get follows them for columns a row does not hold itself.
		static readonly string[,] Refs = { { "StuId", "Students" }, { "ComputerId", "Computers" }, { "PurviewId", "Purviews" },
			{ "DeptId", "Depts" }, { "JobId", "Jobs" }, { "UserId", "Users" } };

		static DataSet data;

		static string Dir { get { return HttpRuntime.AppDomainAppPath; } }

		public static DataSet Data
		{
			get
			{
				if (data != null) return data;
				DataSet ds = new DataSet("Store");
				foreach (string line in Schema)
				{
					string[] parts = line.Split(':');
					DataTable t = ds.Tables.Add(parts[0].Trim());
					foreach (string c in parts[1].Split(','))
					{
						string n = c.Trim();
						char k = n[n.Length - 1];
						Type type = k == '#' ? typeof(int) : k == '$' ? typeof(double) : k == '@' ? typeof(byte[]) : k == '!' ? typeof(DateTime) : typeof(string);
						if (type != typeof(string)) n = n.Substring(0, n.Length - 1);
						t.Columns.Add(n, type);
					}
				}
				string file = Path.Combine(Dir, "App_Data/store.xml"), seed = Path.Combine(Dir, "seed.xml");
				if (File.Exists(file))
				{
					// Tables added to Schema since the store was written get their seed rows.
					ds.ReadXml(file, XmlReadMode.IgnoreSchema);
					DataSet known = new DataSet(), seeded = ds.Clone();
					known.ReadXmlSchema(file);
					seeded.ReadXml(seed, XmlReadMode.IgnoreSchema);
					foreach (DataTable t in seeded.Tables)
						if (!known.Tables.Contains(t.TableName))
							foreach (DataRow r in t.Rows) ds.Tables[t.TableName].ImportRow(r);
				}
				else ds.ReadXml(seed, XmlReadMode.IgnoreSchema);
				foreach (DataTable t in ds.Tables)
					foreach (DataRow r in t.Rows)
						foreach (DataColumn c in t.Columns)
							if (r.IsNull(c) && c.DataType != typeof(DateTime)) r[c] = Blank(c.DataType);
				ds.AcceptChanges();
				data = ds;
				MailNames();
				return data;
			}
		}

		static object Blank(Type type)
		{
			if (type == typeof(string)) return "";
			if (type == typeof(byte[])) return new byte[0];
			return Convert.ChangeType(0, type);
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.Combine(Dir, "App_Data"));
			string file = Path.Combine(Dir, "App_Data/store.xml");
			Data.WriteXml(file + ".tmp", XmlWriteMode.WriteSchema);
			if (File.Exists(file)) File.Delete(file);
			File.Move(file + ".tmp", file);
			MailNames();
		}

		static string mailNames;

		/// <summary>Writes the staff's id, name, nick and email through to 005's mail address list (MariaDB comaddresslist) when they have changed.</summary>
		static void MailNames()
		{
			string now = string.Join("\n", Rows("Users").Select(r => r[0] + "\t" + r["Name"] + "\t" + r["Nick"] + "\t" + r["Email"]));
			if (now == mailNames) return;
			using (MySqlConnection c = new MySqlConnection(WebConfigurationManager.AppSettings["DSN"]))
			{
				c.Open();
				foreach (DataRow r in Rows("Users"))
				{
					MySqlCommand cmd = new MySqlCommand("REPLACE INTO comaddresslist (userid, name, nick, email) VALUES (@id, @name, @nick, @email)", c);
					cmd.Parameters.AddWithValue("@id", r[0]);
					cmd.Parameters.AddWithValue("@name", r["Name"]);
					cmd.Parameters.AddWithValue("@nick", r["Nick"]);
					cmd.Parameters.AddWithValue("@email", r["Email"]);
					cmd.ExecuteNonQuery();
				}
			}
			mailNames = now;
		}

		public static DataTable T(string table) { return Data.Tables[table]; }

		public static IEnumerable<DataRow> Rows(string table) { return T(table).Rows.Cast<DataRow>(); }

		/// <summary>The row whose id (column 0) is id, or null.</summary>
		public static DataRow Find(string table, object id)
		{
			if (id == null || id == DBNull.Value) return null;
			string s = id.ToString();
			return Rows(table).FirstOrDefault(r => r[0].ToString() == s);
		}

		/// <summary>Adds a row with a new id and the given column/value pairs; other columns get blanks.</summary>
		public static DataRow Add(string table, params object[] pairs)
		{
			DataTable t = T(table);
			DataRow r = t.NewRow();
			foreach (DataColumn c in t.Columns)
				if (c.DataType != typeof(DateTime)) r[c] = Blank(c.DataType);
			DataRow seq = Rows("Seq").FirstOrDefault(s => (string)s["Name"] == table);
			if (seq == null) { seq = T("Seq").NewRow(); seq["Name"] = table; seq["Last"] = 0; T("Seq").Rows.Add(seq); }
			int id = Math.Max((int)seq["Last"], t.Rows.Count == 0 ? 0 : t.Rows.Cast<DataRow>().Max(x => (int)x[0])) + 1;
			seq["Last"] = id;
			r[0] = id;
			Set(r, pairs);
			t.Rows.Add(r);
			return r;
		}

		public static void Set(DataRow r, params object[] pairs)
		{
			for (int i = 0; i < pairs.Length; i += 2)
				r[(string)pairs[i]] = pairs[i + 1] ?? Blank(r.Table.Columns[(string)pairs[i]].DataType);
		}

		/// <summary>Deletes the rows; returns how many.</summary>
		public static int Delete(IEnumerable<DataRow> rows)
		{
			List<DataRow> list = rows.ToList();
			foreach (DataRow r in list) r.Table.Rows.Remove(r);
			return list.Count;
		}

		/// <summary>The row's column, or else the column of a row it points at (StuId, ComputerId, PurviewId, DeptId, JobId, UserId).</summary>
		public static object Get(DataRow r, string col) { return Get(r, col, 0); }

		static object Get(DataRow r, string col, int depth)
		{
			if (r.Table.Columns.Contains(col)) return r[col];
			// The first pointer whose table can give the column decides, so a missing card row gives nothing rather than another row's value.
			for (int i = 0; i < Refs.GetLength(0); i++)
				if (r.Table.Columns.Contains(Refs[i, 0]) && r.Table.TableName != Refs[i, 1] && Gives(T(Refs[i, 1]), col, depth + 1))
				{
					DataRow p = Find(Refs[i, 1], r[Refs[i, 0]]);
					return p == null ? DBNull.Value : Get(p, col, depth + 1);
				}
			return DBNull.Value;
		}

		static bool Gives(DataTable t, string col, int depth)
		{
			if (t.Columns.Contains(col)) return true;
			if (depth < 3)
				for (int i = 0; i < Refs.GetLength(0); i++)
					if (t.Columns.Contains(Refs[i, 0]) && t.TableName != Refs[i, 1] && Gives(T(Refs[i, 1]), col, depth + 1)) return true;
			return false;
		}

		/// <summary>A DataSet with one table named name, one row per source row; cols "Col" or "Out=Col" (Col looked up by Get).</summary>
		public static DataSet Result(string name, IEnumerable<DataRow> rows, string cols)
		{
			string[] outs = cols.Split(',').Select(c => c.Trim()).ToArray();
			List<object[]> values = rows.Select(r => outs.Select(c => Get(r, c.Contains("=") ? c.Split('=')[1] : c)).ToArray()).ToList();
			DataSet ds = new DataSet();
			DataTable t = ds.Tables.Add(name);
			for (int i = 0; i < outs.Length; i++)
			{
				object v = values.Select(x => x[i]).FirstOrDefault(x => x != DBNull.Value);
				t.Columns.Add(outs[i].Split('=')[0], v == null ? typeof(string) : v.GetType());
			}
			foreach (object[] x in values) t.Rows.Add(x);
			ds.AcceptChanges();
			return ds;
		}

		/// <summary>True when filter is empty or the value holds it (case-insensitive).</summary>
		public static bool Like(object v, string filter)
		{
			return filter == null || filter.Trim().Length == 0 || (v ?? "").ToString().IndexOf(filter.Trim(), StringComparison.OrdinalIgnoreCase) >= 0;
		}

		public static bool In(object v, DateTime begin, DateTime end)
		{
			return v is DateTime && (DateTime)v >= begin && (DateTime)v <= end;
		}

		public static bool Same(object a, byte[] b)
		{
			return a is byte[] && b != null && ((byte[])a).SequenceEqual(b);
		}

		public static DataRow Student(string stuNum)
		{
			return Rows("Students").FirstOrDefault(r => string.Equals(((string)r["StuNum"]).Trim(), (stuNum ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>Runs f under the lock and saves the store afterwards.</summary>
		public static T Change<T>(Func<T> f)
		{
			lock (Lock) { T v = f(); Save(); return v; }
		}

		public static T Read<T>(Func<T> f)
		{
			lock (Lock) return f();
		}
	}
}
