/*
 * Two-value status, Saved or Modified, with explicit values 0 and 1.
 */
namespace sytevel.WV.GUI.WVStandaloneApplication.Controls.TranslationControl
{
    public enum EFileStatus {
        Saved = 0,
        Modified = 1
    }
}
