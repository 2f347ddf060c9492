/*
 * Data-less EventArgs types marking sound activity, user away and awake.
 */
using System;

namespace MiniPomo
{
    public class SoundIsActiveArgs : EventArgs
    {


    }
    public class UserAwayArgs : EventArgs
    {

    }

    public class UserAwakeArgs : EventArgs
    {

    }

}
