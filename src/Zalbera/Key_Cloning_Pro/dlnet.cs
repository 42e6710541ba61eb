/*
 * Declares the entry points of the native dlnet.dll library for sockets, TCP/UDP send and receive,
 * host checks and address conversion. It also holds the shared scan state that MainWindow reads.
 * InitLib must be called before any other import and FreeLib at exit, which App does. Managed
 * helpers convert IPv4 addresses between dotted strings and reversed byte arrays, and work out
 * broadcast addresses.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Net;

namespace Zalbera.Key_Cloning_Pro
{
    public static class dlnet
    {
        public const int MAX_HOST = 1024;

        /// <summary>
        /// MainWindow reads the first ScanPointer entries of ListScan as the current scan results.
        /// </summary>
        public static ScanList[] ListScan;
        public static int ScanPointer;
        public static bool Running;
        public static int FinishCount;

        /// <summary>
        /// Buffer parameters declared as "ref byte" pass the first element of a managed array, for
        /// example "ref buf[0]", so the native code gets a pointer to the array.
        /// </summary>
        [DllImport("dlnet.dll")]
        public static extern void InitLib();

        [DllImport("dlnet.dll")]
        public static extern void FreeLib();

        [DllImport("dlnet.dll")]
        public static extern bool CheckHostExist(ref byte IPAddress, int Timeout);

        [DllImport("dlnet.dll")]
        public static extern IntPtr SetSockTCP(int IPPort, ref byte IPAddress, int MainInterface, ref byte EthInterface, ref ushort Err);

        [DllImport("dlnet.dll")]
        public static extern IntPtr SetSockTCPServer(int IPPort, int MainInterface, ref byte EthInterface, ref ushort Err);

        [DllImport("dlnet.dll")]
        public static extern IntPtr WaitForClientConnection(IntPtr s, ref byte IPAddr, ref int Port, ref ushort Err);

        [DllImport("dlnet.dll")]
        public static extern int SendPacket(ref byte TxBuff, IntPtr S, int DataLen, ref ushort Err);

        [DllImport("dlnet.dll")]
        public static extern void CloseSock(IntPtr S);

        [DllImport("dlnet.dll")]
        public static extern int ReceivePacket(IntPtr S, ref byte RxBuff, int Timeout, ref int DLen, ref ushort Err);

        [DllImport("dlnet.dll")]
        public static extern void FreeBuff(IntPtr S);

        [DllImport("dlnet.dll")]
        public static extern ulong ConvertIPAddress(string IPAddr);

        [DllImport("dlnet.dll")]
        public static extern int usleep(Int64 usec);

        [DllImport("dlnet.dll")]
        public static extern int ReceivePacketWebServ(IntPtr S, ref byte RxBuff, int Timeout);

        [DllImport("dlnet.dll")]
        public static extern IntPtr SetSocketUDP(int IPPort, ref byte EthInterface);

        [DllImport("dlnet.dll")]
        public static extern int ReceivePacketUDP(IntPtr S, ref byte RxBuff, int Timeout, ref byte IPAddr, ref int Port, ref ushort Err);

        [DllImport("dlnet.dll")]
        public static extern int SendPacketUDP(ref byte TxBuff, IntPtr S, ref byte IPAddress, int IPPort, int DataLen, ref ushort Err);

        [DllImport("dlnet.dll")]
        public static extern bool GetHostName(ref byte IPAddress, ref byte hostname);

        [DllImport("dlnet.dll")]
        public static extern ulong HostExistARP(ref byte IPAddress, ref bool bRetVal);

        [DllImport("dlnet.dll")]
        public static extern string increment_address(string address_string);

        public static IPAddress GetBroadcastAddress(IPAddress address, IPAddress mask)
        {
            UInt32 ipAddress = BitConverter.ToUInt32(address.GetAddressBytes(), 0);
            UInt32 ipMaskV4 = BitConverter.ToUInt32(mask.GetAddressBytes(), 0);
            UInt32 broadCastIpAddress = ipAddress | ~ipMaskV4;

            return new IPAddress(BitConverter.GetBytes(broadCastIpAddress));
        }

        public static void Initdlnet() 
        {
            InitLib();
        }

        struct EthInterfaces
        {
            char[] sDescription;
            char[] sIPAddress;
            char[] bIPAddress;
            char[] sFriendlyName;
            char[] sPhysicalAddress;
            UInt64 uiSpeed;
            Int64 iPhysicalAddress;
        }

        public static string ConvertIPAddress(byte[] bIPAddr)
        {
            return $"{bIPAddr[3]}.{bIPAddr[2]}.{bIPAddr[1]}.{bIPAddr[0]}";
        }

        public static byte[] CovertIPAddress(string sIPAddr)
        {
            byte[] rc = new byte[4];
            string[] s = sIPAddr.Split('.');

            rc[3] = byte.Parse(s[0]);
            rc[2] = byte.Parse(s[1]);
            rc[1] = byte.Parse(s[2]);
            rc[0] = byte.Parse(s[3]);

            return rc;
        }
        /// <summary>
        /// One scan result. MainWindow uses Name, IPAddress and MAC.
        /// </summary>
        public struct ScanList
        {
            public string Progressive;
            public string Name;
            public string IPAddress;
            public string MAC;
        }
    }
}
