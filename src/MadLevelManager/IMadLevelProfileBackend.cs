using System.Linq;

namespace MadLevelManager
{
    /// <summary>
    ///   Backend that allows multiple MadLevelProfiles.
    /// </summary>
    /// <remarks>
    ///   Before you implement your own backend before you read:
    ///     http://madpixels.net/wiki/LevelManager:Backends
    /// </remarks>
    public interface IMadLevelProfileBackend
    {
        /// <summary>
        /// Invoked when level that's using this backend is loaded. It's heavily
        /// recommended to exist method and do a check on internal property
        /// "isLevelRunnig == true", otherwise it can have some troubles when
        /// saving/loading default variables like levelName or levelCompleted.
        /// </summary>
        void Start();

        /// <summary>
        /// Loads value with given key from profile.
        /// </summary>
        string LoadProfile(string profileName);

        /// <summary>
        /// Saves value with given key in profile.
        /// </summary>
        void SaveProfile(string profileName, string value);

        /// <summary>
        /// Invoked after profile manager did all changes in last update frame. Starting from this message
        /// all data should been saved in by originated backend (i.e. website) or at least work-ah-roundable 
        /// solution (i.e. PlayerPrefs).
        /// 
        /// This allows backend to save some performance, because profile manager will flush state only if
        /// any profile will changed from last call.
        /// 
        /// Can be invoked during editor (if backend "CanWorkInEditMode") returned "true".
        /// </summary>
        void Flush();

        /// <summary>
        /// Checks if backend is configurated and can be used in edit mode.
        /// 
        /// If it returns true, your "LoadProfile" can be invoked in Unity's
        /// editor at unwanted time (i.e. when project is opened).
        /// </summary>
        bool CanWorkInEditMode();
    }
}
