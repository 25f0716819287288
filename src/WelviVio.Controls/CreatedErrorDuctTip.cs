/*
 * Read-only properties each return one fixed Chinese literal, the same string on every read; their
 * numbers skip values, so each text is found by its property name rather than by position.
 */
namespace WelviVio.Controls
{
    /// <summary>
    /// Error texts of the round tee and cross alignments.
    /// </summary>
    public static class CreatedErrorDuctTip
    {
        public static string msg1 => "风管已有连接构件，请全部断开后再操作！";

        public static string msg8 => "支管与主管的延长线不相交！";

        public static string msg11 => "三根风管不能是同一根风管！";

        public static string msg13 => "请选择三根风管！";

        public static string msg14 => "支管不能与主管相同！";

        public static string msg15 => "支管不能与另一侧主管相同！";

        public static string msg16 => "支管必须与主管垂直！";

        public static string msg17 => "两根主管必须平行！";
    }
}
