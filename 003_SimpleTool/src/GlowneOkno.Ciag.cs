using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.IO.Ports;
using System.Net.Sockets;

using MVVisual;
using MVUi;

using VisualMV = MVVisual.MV;
using MV = Simple_Tool.MV;
using VisualMVEJ = MVVisual.MV_eJ;
using MVEJ = Simple_Tool.MV_eJ;
    
namespace Simple_Tool
{
    public partial class GlowneOkno
    {
    }
}
