/*
 * Runs an interactive duct-connection command as a loop. Each round clears the selection, opens a
 * Revit transaction, asks OperationFactory for the operation matching the form's chosen fitting
 * style, and lets that operation pick ducts and place a fitting. A successful round is regenerated
 * and committed, a failed one shows the operation's message and is rolled back, and then the next
 * round starts. The loop ends when the factory returns no operation or when a pick is cancelled
 * while the form is not picking. The hook passed in is stopped on every exit.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using HYRevitCode;
using WelviVio.Controls;
using Assist;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 连接风管
    /// </summary>
    public class ConnectDucs
    {
        //== 4.私有成员字段
        private UIApplication m_UiApp;
        /// <summary>
        /// Taken from the application's active document once, at construction, so a later switch of
        /// the active document is not followed.
        /// </summary>
        private UIDocument m_UiDoc;
        /// <summary>
        /// Dialog that supplies the fitting style, the connection parameters and the isPicking flag
        /// read by Execute.
        /// </summary>
        private ConnDuctFrom m_Form;

        // == 2.类属性 ==================================
        /// <summary>
        /// UI应用程序
        /// </summary>
        public UIApplication UIApp
        {
            get { return m_UiApp; }
            set { m_UiApp = value; }
        }

        /// <summary>
        /// UI文档
        /// </summary>
        public UIDocument UIDoc
        {
            get { return m_UiDoc; }
            set { m_UiDoc = value; }
        }

        public ConnDuctFrom ConnForm
        {
            get { return m_Form; }
            set { m_Form = value; }
        }

        #region 构造函数
        /// <summary>
        ///  构造函数
        /// </summary>
        /// <param name="uiApp"></param>
        public ConnectDucs(UIApplication uiApp,ConnDuctFrom form)
        {
            UIApp = uiApp;
            UIDoc = uiApp.ActiveUIDocument;
            ConnForm = form;
        }
        #endregion

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="hook">钩子</param>
        public bool Execute(EntQuickSel hook)
        {
            // Holds the outcome of the most recent operation call, so the value returned after the
            // loop reflects only the last round; it stays false if the factory yields nothing on
            // the first round.
            bool result = false;
            Transaction _trans = null;
            ConnOperation connOper = null;
            try
            {
                //放在该行上面，如果放置到下面的话，有可能事务启动以后，
                //用户点击了取消键，该操作会使得事务回滚，影响不能重新加载。
                while (true)
                {
                    // Clearing the selection at the start of each round keeps elements picked in
                    // the previous round out of the next operation.
                    RevitVersionFuncs.ClearSelection(UIDoc.Selection);
                    // A new transaction per round lets each connection be committed or rolled back
                    // on its own.
                    _trans = new Transaction(UIDoc.Document, LanguageTwo.GetLanguage(3414));
                    _trans.Start();
                    try
                    {
                        // The operation is rebuilt every round from the form's current style, so a
                        // style changed in the dialog between picks takes effect on the next
                        // round.
                        connOper = OperationFactory.GetConnectOperation(
                            ConnForm.DuctConn, UIDoc, ConnDuctFrom.ConnPointSel, ConnForm.listConnParam);
                        FamilyInstance connFi = null;
                        if (connOper != null)
                        {
                            connOper.UIDoc = UIDoc;
                            connOper.ConnForm = ConnForm;
                            // The operation does the picking and placement itself and reports the
                            // placed fitting through connFi, which may stay null.
                            result = connOper.Execute(out connFi);
                            if (!result)
                            {
                                if (!string.IsNullOrEmpty(connOper.ErrorString))
                                {
                                    HYMessageBox.Show(connOper.ErrorString, 
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                if (_trans != null)
                                {
                                    // RollBack is called only in the Started or Pending state,
                                    // which keeps it off a transaction the operation has already
                                    // ended.
                                    TransactionStatus status = TransactionStatus.Uninitialized;
                                    status = _trans.GetStatus();
                                    if (status == TransactionStatus.Started)
                                    {
                                        _trans.RollBack();
                                    }
                                    else if (status == TransactionStatus.Pending)
                                    {
                                        //修改成回滚
                                        _trans.RollBack();
                                    }
                                }
                            }
                            else
                            {
                                // Regenerating before the commit brings the model geometry up to
                                // date with the new fitting.
                                UIDoc.Document.Regenerate();
                                _trans.Commit();
                            }

                            // Runs whenever a still-valid fitting came back, whatever result is,
                            // and stores the form's style and parameters through the operation.
                            if (connFi != null && connFi.IsValidObject)
                            {
                                connOper.SetUserInfo(ConnForm.connStyle, ConnForm.listConnParam);
                            }
                        }
                        else
                        {
                            HYMessageBox.Show(LanguageTwo.GetLanguage(5422), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // With no operation the round has done nothing, so its transaction is
                            // discarded and the loop ends.
                            _trans.RollBack();
                            break;
                        }
                    }
                    catch (Autodesk.Revit.Exceptions.OperationCanceledException e)
                    {
                        e.ToString();
                        // A cancelled pick is an expected way out of a round: the transaction is
                        // committed first and then rolled back only if its status still reads
                        // Started or Pending.
                        _trans.Commit();
                        if (_trans != null)
                        {
                            TransactionStatus status = TransactionStatus.Uninitialized;
                            status = _trans.GetStatus();
                            if (status == TransactionStatus.Started)
                            {
                                _trans.RollBack();
                            }
                            else if (status == TransactionStatus.Pending)
                            {
                                //修改成回滚
                                _trans.RollBack();
                            }
                        }
                        if (ConnForm.isPicking)  //在没有点击的情况下被取消掉
                        {
                            ConnForm.isPicking = false;
                            // Resetting the flag and continuing starts a fresh round instead of
                            // ending the command.
                            continue;
                        }
                        break;
                    }
                    catch (Exception)
                    {
                        // Any other failure gets a generic message and a rollback if the
                        // transaction is still open, and the loop then continues rather than
                        // ending.
                        HYMessageBox.Show(LanguageTwo.GetLanguage(5448), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        if (_trans != null)
                        {
                            TransactionStatus status = TransactionStatus.Uninitialized;
                            status = _trans.GetStatus();
                            if (status == TransactionStatus.Started)
                            {
                                _trans.RollBack();
                            }
                            else if (status == TransactionStatus.Pending)
                            {
                                //修改成回滚
                                _trans.RollBack();
                            }
                        }
                    }
                }
                return result;
            }
            finally
            {
                // Stops the hook on every exit path, including an exception escaping the loop.
                if (hook != null)
                {
                    hook.HookStop();
                }
            }
        }
    }

   
}
