namespace WelviVio.Controls
{
    /// <summary>
    /// Texts of the round tee and cross alignments: messages, and the family and parameter names
    /// that the shipped family files use.
    /// </summary>
    public static class Application_SC
    {
        public static string msg1000 => "无法获取风管的对齐方式！";

        public static string msg1001 => "生成管件失败！";

        /// <summary>Family name of the slanting round tee.</summary>
        public static string msg1002 => "斜插三通";

        public static string msg1003 => "支管与主管的夹角须在25°～90°之间！";

        /// <summary>Branch angle parameter of the slanting tee.</summary>
        public static string msg1014 => "支管角度";

        /// <summary>Offset parameters of the round tees.</summary>
        public static string msg1031 => "下侧偏移";

        public static string msg1032 => "左侧偏移";

        public static string msg1033 => "右侧偏移";

        /// <summary>Diameter parameters of the round tees: main, other run end, branch.</summary>
        public static string msg1004 => "DN";

        public static string msg1005 => "DN1";

        public static string msg1006 => "DN2";

        /// <summary>Family name of RoundAngleCorssRoundAlignment's cross.</summary>
        public static string msg1050 => "圆形斜交四通";

        /// <summary>Family name of IntubationCrossRoundAlignment's cross.</summary>
        public static string msg1051 => "圆形套管四通";
    }
}
