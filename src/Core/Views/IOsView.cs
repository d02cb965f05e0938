/*
 * The same three dialog members as IFeladasBaseView, with the message method named
 * InfoMegjelenitese.
 */
namespace Konverter.Core.Views
{
    public interface IOsView
    {
        string FolderBrowserDialogMegjelenitese();
        void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false);
        bool KerdesMegjelenitese(string uzenet, bool kijeloltIgenGomb = true);
    }
}
