namespace WelviVio.IO
{
    /// <summary>
    /// 放弃操作：an exception with this message is the user abandoning the operation, whose work is kept.
    /// </summary>
    public class OperationAbandonReset
    {
        public static OperationAbandonReset Default { get; } = new OperationAbandonReset();

        public string OperationCancelMessage => "用户已放弃操作";
    }
}
