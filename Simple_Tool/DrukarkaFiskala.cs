/*
 * Declares an empty public class that has no fields or methods.
 */
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;

using Newtonsoft.Json.Linq;

namespace Simple_Tool
{
    public class DrukarkaFiskala
    {
    }
}
