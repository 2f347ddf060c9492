/*
 * Entity holding a player's Level as text, keyed by Id.
 */
namespace MiniPomo
{
    public class Player
    {
        public int Id { get; set; }
        public string Level { get; set; }
    }
}
