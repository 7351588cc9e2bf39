/*
 * Direction setting, written to XML by its name and parsed back from that name.
 */
namespace sytevel.WV.Framework.VocabularyModel.VocabularyModel.Interfaces
{
    public enum EDirection
    {
        Both = 0,
        MotherToForeign = 1,
        ForeignToMother = 2,
    }
}
