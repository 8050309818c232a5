namespace ExitGames.Client.Photon
{
    #region Enums


    /// <summary>
    /// Group of receivers for Operations and Events.
    /// </summary>
    public enum ReceiverGroup : byte
    {
        /// <summary>
        /// Stored as a byte; declaration order fixes the values 0, 1 and 2.
        /// </summary>
        Others,             ///<summary>Members of the current RoomReference except the local peer.</summary>
        All,                ///<summary>Members of the current RoomReference including the local peer.</summary>
        MasterClient        ///<summary>The current Master Client of the current RoomReference.</summary>
    }
    #endregion
}
