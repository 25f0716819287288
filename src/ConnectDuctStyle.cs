namespace WelviVio.HVAC
{
    /// <summary>
    /// 管件连接样式。The palette, the fitting dialogs, the operations and the saved settings name the
    /// same fitting in different ways, so the names of one fitting share one value.
    /// </summary>
    public enum ConnectDuctStyle
    {
        None = 0,
        无 = None,
        未知类型 = None,
        NonConnect = None,
        连接类型4 = None,

        // 弯头
        longElbow = 1,
        分流弯头 = longElbow,
        silencingElbow = 2,
        消音弯头 = silencingElbow,
        shortElbow = 3,
        圆弧弯头 = shortElbow,
        arcRoundElbow = 4,
        圆弧渐变弯头 = arcRoundElbow,
        shrimpRoundElbow = 5,
        虾米弯头 = shrimpRoundElbow,

        // 三通
        T固定角ShapeTee = 10,
        扁圆斜Y形正三通 = T固定角ShapeTee,
        等径正斜三通短弯TeeSlanting = 11,
        直角三通 = 等径正斜三通短弯TeeSlanting,
        等径斜ShapeTee = 12,
        插管三通 = 等径斜ShapeTee,
        T斜ShapeTee = 13,
        T形三通 = T斜ShapeTee,
        Y型TeeY = 14,
        等径斜Y形正三通 = Y型TeeY,
        等角TeeF = 15,
        普通三通 = 等角TeeF,
        等角斜ShapeTee = 16,
        直角矩角渐变三通 = 等角斜ShapeTee,
        X型TeeX = 17,
        斜插13度三通变径 = X型TeeX,
        一般TeeF = 18,
        矩角矩角渐变三通 = 一般TeeF,

        // 四通
        圆交圆四通 = 20,
        扁圆斜Y形正四通 = 圆交圆四通,
        直交圆四通 = 21,
        直角四通 = 直交圆四通,
        插接四通 = 22,
        插管四通 = 插接四通,
        直交四通 = 23,
        正四通 = 直交四通,
        斜交四通 = 24,
        扁圆斜A形四通变径 = 斜交四通,
        异形四通 = 25,
        斜四通 = 异形四通,
        直交三通 = 26,
        插接三通 = 27,

        // 天圆地方 is stored and compared by its own name, so it has no other name.
        天圆地方 = 29,

        // 变径
        变径管 = 30,
        矩_异径大角_矩 = 31,
        圆_异径大圆_圆 = 32,
        靴形变径管 = 33,

        // 侧接
        rectangleTakeOff = 40,
        roundTakeOff = 41,
        baratorRoundTakeOff = 42,
        baratorRoundTakeOffRound = 43,

        // 回转
        回转矩_弧偏心_矩 = 50,
        回转圆_弧偏心_圆 = 51,
    }
}
