/*
 * Holds three strings for one serial number; the tests expect every field to stay null when that
 * serial has no registration.
 */
using System;

namespace JalvaVan.Class.DBAccess
{
    /// <summary>
    /// シリアルNoごとの最新の使用者情報
    /// </summary>
    public class UserInfo
    {
        public String UserName { get; set; }
        public String Place { get; set; }
        public String Remarks { get; set; }
    }
}
