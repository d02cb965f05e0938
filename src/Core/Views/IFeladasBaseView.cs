/*
 * A minimal dialog surface: a folder picker, a message with an optional warning flag, and a
 * question that returns bool.
 */
namespace Konverter.Core.Views
{
    public interface IFeladasBaseView
    {
        string FolderBrowserDialogMegjelenitese();
        void UzenetMegjelenitese(string szoveg, bool figyelmeztetes = false);
        bool KerdesMegjelenitese(string szoveg, bool kivalasztvaIgenGomb = true);
    }
}
