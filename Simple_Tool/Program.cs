/*
 * Starts the Windows Forms application with visual styles and GDI-based text rendering, runs
 * GlowneOkno as the main window, and forwards SubArray to MemViewer.Extensions.
 */
namespace Simple_Tool
{
    static class Program
    {
        /// <summary>
        /// Punkt wejścia: okno główne GlowneOkno.
        /// </summary>
        [System.STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new GlowneOkno());
        }

        public static T[] SubArray<T>(T[] data, int index, int length)
        {
            return MemViewer.Extensions.SubArray(data, index, length);
        }
    }
}
