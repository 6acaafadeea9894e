namespace BT3562PCapp
{
    /// <summary>
    /// 測定器との通信の共通部分(RS_232CとLANで実装する)
    /// Commands and replies are lines ending in CR LF.
    /// </summary>
    public abstract class Communication
    {
        /// <summary>
        /// The last reply without its terminator, or "TIMEOUT" when none came in time.
        /// </summary>
        public string RcvMsg = "";  //受信したメッセージ

        /// <summary>
        /// Opens the link; false, with nothing left open, when it cannot be opened.
        /// </summary>
        public abstract bool Connect(string name, string setting);

        /// <summary>
        /// コマンドを送信する
        /// </summary>
        public abstract void SendMsg(string msg);

        /// <summary>
        /// Waits up to timeoutMs for one reply line; null when none came.
        /// </summary>
        protected abstract string ReadLine(int timeoutMs);

        /// <summary>
        /// 切断する
        /// </summary>
        public abstract void Disconnect();

        /// <summary>
        /// クエリを送信して応答を待つ(タイムアウトしたらRcvMsgは"TIMEOUT")
        /// </summary>
        public bool SendQueryMsg(string msg, int timeoutMs)
        {
            SendMsg(msg);
            string line = ReadLine(timeoutMs);
            RcvMsg = line ?? "TIMEOUT";
            return line != null;
        }
    }
}
