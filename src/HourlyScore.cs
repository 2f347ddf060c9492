/*
 * Entity storing one long Score for a ScoreDate timestamp.
 */
using System;

namespace MiniPomo
{
    public class HourlyScore
    {
        public int Id { get; set; }
        public DateTime ScoreDate { get; set; }
        public long Score { get; set; }
    }
}
