namespace BrataLix.CommonTypes
{
    /// <summary>
    /// The authorization for a camera, handed in by the caller
    /// </summary>
    public interface IAuthority
    {
        /// <summary>
        /// The permission bit mask of the camera
        /// </summary>
        short Get { get; }
    }
}
