/*
 * Each row of the grid and the chart. Numbers and the use time come as strings, for example serial
 * 34 as "00000034", while 時間帯 keeps the same use time as a DateTime for grouping.
 */
using System;

namespace JalvaVan.Class.DBAccess
{
    /// <summary>
    /// グリッド・グラフの表示データ。グリッドの列はこの並び順で作られ、viewGridData が番号で列を消す。
    /// </summary>
    public class ViewData
    {
        public String シリアルNo { get; set; }
        public String ThreeS管理番号 { get; set; }
        public String 代理店番号 { get; set; }
        public String 顧客番号 { get; set; }
        public String 使用者 { get; set; }
        public String 使用場所 { get; set; }
        public String 備考 { get; set; }
        public String 使用時間 { get; set; }
        public DateTime 時間帯 { get; set; }
    }
}
