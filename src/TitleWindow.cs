namespace MiniPomo
{
    public class TitleWindow
    {
        public int Id { get; set; }
        public string TitleWin { get; set; }
        public int InFocus { get; set; }
        public int OnMonitor { get; set; }
        /// <summary>
        /// Foreign key of ExecutableName; being virtual lets Entity Framework lazy-load it.
        /// </summary>
        public int ExecutableNameId { get; set; }

        public virtual ExecutableName ExecutableName { get; set; }
    }
}
