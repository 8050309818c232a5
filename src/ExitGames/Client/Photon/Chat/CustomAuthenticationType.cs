namespace ExitGames.Client.Photon.Chat
{
    /// <summary>Options for the authentication service used by the Chat Server.</summary>
    public enum CustomAuthenticationType : byte
    {
        /// <summary>
        /// Use a custom authentification service. Currently the only implemented option.
        /// </summary>
        Custom = 0,

        /// <summary>
        /// [NOT AVAILABLE] Authenticates users by their Steam Account. Set auth values accordingly!
        /// </summary>
        Steam = 1,

        /// <summary>
        /// [NOT AVAILABLE] Authenticates users by their Facebook Account. Set auth values accordingly!
        /// </summary>
        Facebook = 2,

        /// <summary>Disables custom authentification.</summary>
        None = byte.MaxValue
    }
}
