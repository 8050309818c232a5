namespace ExitGames.Client.Photon
{
    #region Enums

    /// <summary>
    /// Simplified GameMode setter. Shortcut to .CreateOption
    /// </summary>
    public enum JoinMode : byte
    {
        /// <summary>No option sent. The setting on the server is used.</summary>
        Default,

        /// <summary>
        /// Implicit byte values: Default 0, CreateIfNotExists 1, JoinOrRejoin 2, RejoinOnly 3.
        /// </summary>
        CreateIfNotExists,

        JoinOrRejoin,

        RejoinOnly,
    }

    /// <summary>
    /// Used to find and join a room. Set as MatchmakingMode.
    /// </summary>
    public enum MatchmakingMode : byte
    {
        /// <summary>
        /// Fills up rooms (oldest first) to get players together as fast as possible. Default.
        /// </summary>
        /// <remarks>
        /// Makes most sense with MaxPlayers > 0 and games that can only start with more players.
        /// </remarks>
        FillRoom,


        /// <summary>
        /// Distributes players across available rooms sequentially but takes filter into account. Without filter, rooms
        /// get players evenly distributed.
        /// </summary>
        SerialMatching,


        /// <summary>
        /// Joins a (fully) random room. Expected properties must match but slots can be filled up.
        /// </summary>
        RandomMatching
    }

    /// <summary>
    /// Bit flags that can be combined; GameAndActor is 0x03, with both bits set.
    /// </summary>
    [System.Flags]
    public enum PropertyTypeFlag : byte
    {
        None = 0x00,
        Game = 0x01,
        Actor = 0x02,
        GameAndActor = Game | Actor
    }
    #endregion
}
