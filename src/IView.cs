namespace Konverter
{
    /// <summary>
    /// What every screen offers its presenter: the screen that opened it, and enabling, showing and closing it.
    /// </summary>
    public interface IView
    {
        IView SzuloView { get; }
        void Letilt();
        void Engedelyez();
        void Megjelenit();
        void Bezar();
    }
}
