/*
 * Maps the connection style chosen in the duct-connection dialog to a new operation object. Each
 * operation carries the current UI document, the point-selection mode and, for most styles, the
 * list of connection parameters.
 */
using Autodesk.Revit.UI;
using WelviVio.Public;
using System.Collections.Generic;
using static WelviVio.HVAC.ConnDuctFrom;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 创建生成过程操作的类型
    /// </summary>
    public static class OperationFactory
    {
        /// <summary>
        /// 通过管件类型获取连接操作类型，创建连接的对象
        /// </summary>
        /// <param name="connStyle">管件类型</param>
        /// <param name="uiDoc">当前UI文档</param>
        /// <param name="connPointSel">点击方式</param>
        /// <param name="listConnParam">连接参数</param>
        /// <returns>连接操作对象</returns>
        public static ConnOperation GetConnectOperation(ConnSelectStyle connStyle,
            UIDocument uiDoc, bool connPointSel, List<string> listConnParam)
        {
            // Stays null for any style without a case, which ConnectDucs.Execute treats as no
            // operation: it shows a message and ends its loop.
            ConnOperation op = null;
            switch (connStyle)
            {
                case ConnSelectStyle.CONN_ELBOW:   //弯头
                    op = new ElbowConnOperation(uiDoc, connPointSel, listConnParam);
                    break;
                case ConnSelectStyle.CONN_LATERAL: //斜接
                    // The lateral and back-connect operations are built without the parameter
                    // list, so values in listConnParam never reach them.
                    op = new LateralConnOperation(uiDoc, connPointSel);
                    break;
                case ConnSelectStyle.CONN_TEE:     //三通
                    op = new TeeConnOperation(uiDoc, connPointSel, listConnParam);
                    break;
                case ConnSelectStyle.CONN_CROSS:   //四通
                    op = new CrossConnOperation(uiDoc, connPointSel, listConnParam);
                    break;
                case ConnSelectStyle.CONN_REDUCE:  //变径
                    op = new ReduceConnOperation(uiDoc, connPointSel, listConnParam);
                    break;
                case ConnSelectStyle.CONN_ROUND:  //变尺寸
                    op = new RoundConnOperation(uiDoc, connPointSel, listConnParam);
                    break;
                case ConnSelectStyle.CONN_BACCONNECT: //回连
                    op = new BackConnOperation(uiDoc, connPointSel);
                    break;
                default:
                    break;
            }

            // Each call returns a fresh instance, so no operation state carries over between
            // connection rounds.
            return op;
        }
    }
}
