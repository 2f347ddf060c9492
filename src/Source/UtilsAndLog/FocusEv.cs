namespace MiniPomo.Source.UtilsAndLog
{
    #region   />	FocusEv::EvNewWinId FocusEv::EvUpWinId FocusEv::EvAppSwitchId
    /**
     * Use to notify objets interested by methods below
     */
    public enum FocusEv
    {
        EvNewWinId = 1,
        EvUpWinId = 2,
        EvAppSwitchId = 3,
        EvCloseWin = 4,
        EvMouseRatio = 5,
        EvKeyRatio = 6,
        EvSoundPlay = 7
    }
    #endregion
}
