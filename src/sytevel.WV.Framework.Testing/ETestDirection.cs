/*
 * Chooses which side of a translation is asked and which is expected as the answer.
 */
namespace sytevel.WV.Framework.Testing
{
    public enum ETestDirection
    {
        MotherToForeign,
        ForeignToMother
    }
}
