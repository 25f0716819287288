namespace WelviVio.HVAC
{
    public partial class ConnDuctFrom
    {
        /// <summary>
        /// 连接方式。The palette sets the short names, the operation factory switches on the CONN_ names
        /// and the saved setting holds the Left names, so the three names of one button share one value.
        /// </summary>
        public enum ConnSelectStyle
        {
            LeftElbow = 0,
            LeftTee = 1,
            LeftCross = 2,
            LeftSide = 3,
            LeftBack = 4,
            LeftReducer = 5,
            LeftElbowAD = 6,

            Elbow = LeftElbow,
            Tee = LeftTee,
            Cross = LeftCross,
            Lateral = LeftSide,
            Back = LeftBack,
            Reduce = LeftReducer,
            Round = LeftElbowAD,

            CONN_ELBOW = LeftElbow,
            CONN_TEE = LeftTee,
            CONN_CROSS = LeftCross,
            CONN_LATERAL = LeftSide,
            CONN_BACCONNECT = LeftBack,
            CONN_REDUCE = LeftReducer,
            CONN_ROUND = LeftElbowAD,
        }
    }
}
