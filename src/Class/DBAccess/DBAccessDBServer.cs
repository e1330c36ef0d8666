/*
 * Stores log records and user registrations in a SQLite file and reads them back for display.
 * Every method opens its own connection from the same connection string and closes it before
 * returning, so no connection is shared between calls. The constructor creates the tables, writes
 * and queries go through a LINQ to SQL DataContext over the open connection, and UserRegistTable
 * and LogDatum map the columns of t_user_regist and t_log. Query results are materialized before
 * the using blocks end because the connection closes afterward.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Data.SQLite;
using System.Diagnostics;
using JalvaVan.Extension;
using JalvaVan.Properties;
using JalvaVan.ErrorHandler;

namespace JalvaVan.Class.DBAccess
{
    class DBServer
    {
        /// <summary>
        /// A relative path, so the database file is resolved against the process's current
        /// directory.
        /// </summary>
        SQLiteConnectionStringBuilder _connectionString
            = new SQLiteConnectionStringBuilder { DataSource = @".\Vellara.db" };

        /// <summary>
        /// Runs both table-creation statements from settings on every construction, so they must
        /// succeed when the tables already exist; any failure throws out of the constructor.
        /// </summary>
        public DBServer()
        {
            using (var con = new SQLiteConnection(_connectionString.ToString()))
            {
                con.Open();
                using(var command = new SQLiteCommand(con))
                {
                    command.CommandText = Settings.Default.createLogTable;
                    command.ExecuteNonQuery();

                    command.CommandText = Settings.Default.createUserRegistTable;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Each record gets its own DataContext and SubmitChanges, so rows are committed one at a
        /// time; an exception stops the loop and leaves the earlier rows stored.
        /// </summary>
        public void InsertLog(List<LogDatum> logs)
        {
            // Trace.Write adds no line break, so the next trace output continues on the same line.
            Trace.Write("db log insert :" + logs.Count());

            using (var con = new SQLiteConnection(_connectionString.ToString()))
            {
                con.Open();

                foreach (LogDatum log in logs)
                {
                    using (var dc = new DataContext(con))
                    {
                        dc.GetTable<LogDatum>().InsertOnSubmit(log);
                        dc.SubmitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Exceptions from the insert are handed to exceptionMail and not rethrown here, so callers
        /// cannot tell whether the row was stored.
        /// </summary>
        public void InsertUser(UserRegistTable user)
        {
            using (var con = new SQLiteConnection(_connectionString.ToString()))
            {
                con.Open();

                using (var dc = new DataContext(con))
                {
                    try
                    {
                        dc.GetTable<UserRegistTable>().InsertOnSubmit(user);
                        dc.SubmitChanges();
                    }
                    catch (Exception ex)
                    {
                        ex.exceptionMail();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the rows for serialNo, finds the latest RegistTime among them and returns the
        /// first row at that time; registrations at 100 and 200 yield the one at 200. With no match
        /// an empty UserInfo is returned.
        /// </summary>
        public UserInfo getUserInfo(long serialNo)
        {
            using (var con = new SQLiteConnection(_connectionString.ToString()))
            {
                con.Open();

                using (var dc = new DataContext(con))
                {
                    var users = dc.GetTable<UserRegistTable>()
                        .Where(user => user.SerialNo == serialNo)
                        .GroupBy(user => user.SerialNo)
                        .Select(reg => new
                        {
                            reg,
                            maxtime = reg.Max(user => user.RegistTime)
                        })
                        .Select(x => new
                        {
                            Serial = x.reg.Key,
                            userInfo = x.reg.Where(user => user.RegistTime == x.maxtime)
                        });

                    // The query runs here, while the connection is still open; returning on the
                    // first row ends enumeration.
                    foreach(var x in users)
                    {
                        foreach(var user in x.userInfo)
                        {
                            return new UserInfo()
                            {
                                UserName = user.User,
                                Place = user.Place,
                                Remarks = user.Remarks,
                            };
                        }
                    }

                    return new UserInfo();
                }
            }
        }

        /// <summary>
        /// Returns every log ordered by UseTime ascending; the four numbers are zero-padded to
        /// eight digits, so 42 becomes "00000042", while longer numbers keep all their digits.
        /// </summary>
        public List<ViewData> getViewData()
        {
            using (var con = new SQLiteConnection(_connectionString.ToString()))
            {
                con.Open();

                using (var dc = new DataContext(con))
                {
                    var viewDatumList = dc.GetTable<LogDatum>()
                        .OrderBy(log => log.UseTime)
                        .Select(log => new
                        {
                            serialNo = string.Format("{0:D8}", log.SerialNo),
                            quadaRa = string.Format("{0:D8}", log.QuadaRa),
                            agency = string.Format("{0:D8}", log.Agent),
                            customer = string.Format("{0:D8}", log.Customer),
                            user = log.User,
                            place = log.Place,
                            remarks = log.Remarks,
                            useTime = log.UseTime,
                        });

                    List<ViewData> viewData = new List<ViewData>();

                    // Enumerating inside the using block fills the list before the connection
                    // closes, so callers get plain objects.
                    foreach(var data in viewDatumList)
                    {
                        // Both 使用時間 and 時間帯 derive from the same UseTime value, through the
                        // ToDateStrForVellara and ToDateForVellara extensions.
                        viewData.Add(new ViewData()
                        {
                            シリアルNo = data.serialNo,
                            ThreeS管理番号 = data.quadaRa,
                            代理店番号 = data.agency,
                            顧客番号 = data.customer,
                            使用者 = data.user,
                            使用場所 = data.place,
                            備考 = data.remarks,
                            使用時間 = data.useTime.ToDateStrForVellara(),
                            時間帯 = data.useTime.ToDateForVellara()
                        });
                    }

                    return viewData;
                }
            }
        }

        /// <summary>
        /// Same projection and ordering as getViewData() but only for logs whose SerialNo equals
        /// serialNo; no match gives an empty list.
        /// </summary>
        public List<ViewData> getViewData(long serialNo)
        {
            using (var con = new SQLiteConnection(_connectionString.ToString()))
            {
                con.Open();

                using (var dc = new DataContext(con))
                {
                    var viewDatumList = dc.GetTable<LogDatum>()
                        .Where(log => log.SerialNo == serialNo)
                        .OrderBy(log => log.UseTime)
                        .Select(log => new
                        {
                            serialNo = string.Format("{0:D8}", log.SerialNo),
                            quadaRa = string.Format("{0:D8}", log.QuadaRa),
                            agency = string.Format("{0:D8}", log.Agent),
                            customer = string.Format("{0:D8}", log.Customer),
                            user = log.User,
                            place = log.Place,
                            remarks = log.Remarks,
                            useTime = log.UseTime,
                        });

                    List<ViewData> viewData = new List<ViewData>();

                    foreach (var data in viewDatumList)
                    {
                        viewData.Add(new ViewData()
                        {
                            シリアルNo = data.serialNo,
                            ThreeS管理番号 = data.quadaRa,
                            代理店番号 = data.agency,
                            顧客番号 = data.customer,
                            使用者 = data.user,
                            使用場所 = data.place,
                            備考 = data.remarks,
                            使用時間 = data.useTime.ToDateStrForVellara(),
                            時間帯 = data.useTime.ToDateForVellara()
                        });
                    }

                    return viewData;
                }
            }
        }
    }

    /// <summary>
    /// User and RegistTime are both marked as key columns, so the mapping identifies a registration
    /// by that pair rather than by SerialNo.
    /// </summary>
    [Table(Name = "t_user_regist")]
    public class UserRegistTable
    {
        [Column(Name = "user", DbType = "NVARCHAR", CanBeNull = false, IsPrimaryKey = true)]
        public String User { get; set; }
        /// <summary>
        /// Declared INT in the database but mapped to long; getUserInfo picks the latest
        /// registration by comparing these values.
        /// </summary>
        [Column(Name = "regist_time", DbType = "INT", CanBeNull = false, IsPrimaryKey = true)]
        public long RegistTime { get; set; }
        [Column(Name = "serial_no", CanBeNull = false)]
        public long SerialNo { get; set; }
        [Column(Name = "place", DbType = "NVARCHAR", CanBeNull = false)]
        public String Place { get; set; }
        [Column(Name = "remarks", DbType = "NVARCHAR")]
        public String Remarks { get; set; }
    }

    #region special table class
    /// <summary>
    /// Id is nullable, and both Id and User carry IsPrimaryKey, so LINQ to SQL treats the two
    /// together as the row's key.
    /// </summary>
    [Table(Name = "t_log")]
    public class LogDatum
    {
        [Column(Name = "id", IsPrimaryKey = true)]
        public long? Id { get; set; }
        [Column(Name = "serial_no", CanBeNull = false)]
        public long SerialNo { get; set; }
        [Column(Name = "quadara", CanBeNull = false)]
        public long QuadaRa { get; set; }
        [Column(Name = "agent_no", CanBeNull = false)]
        public long Agent { get; set; }
        [Column(Name = "customer_no", CanBeNull = false)]
        public long Customer { get; set; }
        /// <summary>
        /// Ordering key for both getViewData overloads and the source of their two display time
        /// columns.
        /// </summary>
        [Column(Name = "use_time", CanBeNull = false)]
        public long UseTime { get; set; }
        [Column(Name = "user", DbType = "NVARCHAR", CanBeNull = false, IsPrimaryKey = true)]
        public String User { get; set; }
        [Column(Name = "place", DbType = "NVARCHAR", CanBeNull = false)]
        public String Place { get; set; }
        [Column(Name = "remarks", DbType = "NVARCHAR")]
        public String Remarks { get; set; }
    }
    #endregion
}
