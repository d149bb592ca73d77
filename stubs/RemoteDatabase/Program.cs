// Remote database stand-in host: serves DatabaseManager (client-activated) over .NET Remoting TCP on loopback.
//     mono RENSANEX.Database.Management.exe PORT
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace RENSANEX.Database.Management
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var properties = new Hashtable { { "port", int.Parse(args[0]) }, { "bindTo", "127.0.0.1" } };
            var formatter = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            ChannelServices.RegisterChannel(new TcpChannel(properties, null, formatter), false);
            RemotingConfiguration.ApplicationName = "RemoteDatabase";
            RemotingConfiguration.RegisterActivatedServiceType(typeof(DatabaseManager));
            Console.WriteLine("remote database stand-in on tcp://127.0.0.1:" + args[0] + "/RemoteDatabase");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
