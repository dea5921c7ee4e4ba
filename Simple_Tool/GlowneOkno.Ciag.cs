using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.IO.Ports;
using System.Net.Sockets;


using MV = Simple_Tool.MV;
    
namespace Simple_Tool
{
    public partial class GlowneOkno
    {
    }
}
