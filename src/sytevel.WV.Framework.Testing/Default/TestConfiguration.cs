/*
 * Holds the options of one drill. The constructor sets each property once, and the private setters
 * keep them from being changed from outside after a TestManager receives the configuration.
 */
namespace sytevel.WV.Framework.Testing.Default
{
    /// <summary>
    /// A drill's settings, fixed by whoever builds the drill.
    /// </summary>
    public class TestConfiguration : ITestConfiguration
    {
        /// <summary>
        /// Values are stored as given, with no range checks, so a zero or negative TriesToSuccess
        /// or SeparationFailuresCount is kept unchanged.
        /// </summary>
        public TestConfiguration(ETestDirection direction, bool randomize, int triesToSuccess,
            bool isFailuresSeparationEnabled, int separationFailuresCount, bool isInTestMode)
        {
            Direction = direction;
            Randomize = randomize;
            TriesToSuccess = triesToSuccess;
            IsFailuresSeparationEnabled = isFailuresSeparationEnabled;
            SeparationFailuresCount = separationFailuresCount;
            IsInTestMode = isInTestMode;
        }

        public ETestDirection Direction { get; private set; }

        public bool Randomize { get; private set; }

        public int TriesToSuccess { get; private set; }

        public bool IsFailuresSeparationEnabled { get; private set; }

        public int SeparationFailuresCount { get; private set; }

        public bool IsInTestMode { get; private set; }
    }
}
