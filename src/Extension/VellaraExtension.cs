using System;

namespace JalvaVan.Extension
{
    /// <summary>
    /// Vellara の時刻（PC のローカル時刻で 1970/01/01 00:00:00 からの秒数）との変換
    /// </summary>
    static class VellaraExtension
    {
        private static readonly DateTime baseTime = new DateTime(1970, 1, 1, 0, 0, 0);

        /// <summary>
        /// 日時を Vellara の秒数にする（時差の変換はしない）
        /// </summary>
        public static long ToSecondForVellara(this DateTime time)
        {
            return (long)(time - baseTime).TotalSeconds;
        }

        /// <summary>
        /// 日時をコマンドのペイロード（setValue と同じ 8 桁の 16 進数）にする
        /// </summary>
        public static string ToHexForVellara(this DateTime time)
        {
            return Convert.ToString(time.ToSecondForVellara(), 16).PadLeft(8, '0');
        }

        /// <summary>
        /// Vellara の秒数を日時に戻す
        /// </summary>
        public static DateTime ToDateForVellara(this long second)
        {
            return baseTime.AddSeconds(second);
        }

        /// <summary>
        /// 8 桁の 16 進数の秒数を日時に戻す
        /// </summary>
        public static DateTime ToDateForVellara(this string hex)
        {
            return Convert.ToInt64(hex, 16).ToDateForVellara();
        }

        /// <summary>
        /// Vellara の秒数を使用時間の表示文字列にする
        /// </summary>
        public static string ToDateStrForVellara(this long second)
        {
            return second.ToDateForVellara().ToString("yyyy/MM/dd HH:mm:ss");
        }
    }
}
