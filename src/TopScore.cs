namespace MiniPomo
{
    /// <summary>
    /// The three best scores; an empty slot is null.
    /// </summary>
    public class TopScore
    {
        public int Id { get; set; }
        public long? number1 { get; set; }
        public long? number2 { get; set; }
        public long? number3 { get; set; }
    }
}
