namespace Mars.PrivoTia.Security
{
    /// <summary>
    /// Implement local and global user id mapping.
    /// </summary>
    public interface IIdentityMapper
    {
        /// <summary>
        /// Maps a local identity to its global counterpart; GetLocalIdentity performs the reverse
        /// mapping.
        /// </summary>
        UserIdentity GetGlobalIdentity(UserIdentity localIdentity);
        UserIdentity GetLocalIdentity(UserIdentity globalIdentity);

        string Name { get; set; }
    }
}
