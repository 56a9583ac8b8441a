// Stand-in for src/win32tools/dlls/Win32_Ws2_32.cs (Winsock 2), compiled off Windows in its place:
// the bindings pass pointers as 32-bit values, which no native library can take in a 64-bit
// process. Managed sockets on the simulated Bluetooth radio (SimulatedBluetoothRadio), with the
// members Win32BluetoothSerialPort calls. Results carry lastError as createFromFnResult sets it.
using System;
using System.Collections.Generic;
using System.Threading;

using stubs;
using win32tools;
using win32tools.parameter;

namespace win32tools.dlls
{
  public class Win32_Ws2_32: Win32Module{
    public const uint AF_BTH=32;
    public const uint SOCK_STREAM=1;
    public const uint BTHPROTO_RFCOMM=0x0003;
    public const uint INVALID_SOCKET=UInt32.MaxValue;
    public const uint SOCKET_ERROR=UInt32.MaxValue;

    public const int WSAENOTSOCK=10038;
    public const int WSAEAFNOSUPPORT=10047;
    public const int WSAENOTCONN=10057;
    public const int WSAETIMEDOUT=10060;
    public const int WSANOTINITIALISED=10093;

    public const string SerialPortServiceClass_UUID = "{00001101-0000-1000-8000-00805F9B34FB}";

    /// <summary>
    /// A connected socket: the bytes the box sent that were not yet received.
    /// </summary>
    private class SimSocket {
      public bool connected=false;
      public readonly Queue<byte> inbound=new Queue<byte>();
    }

    private static readonly Dictionary<uint,SimSocket> sockets=new Dictionary<uint,SimSocket>();
    private static uint nextSocket=0x100;
    private static int startups=0;
    [ThreadStatic] private static int lastErrorCode;

    private static LONG result(int value, int error) {
      LONG r=LONG.create(value);
      r.lastError=error;
      lastErrorCode=error;
      return r;
    }

    private static DWORD resultDWORD(uint value, int error) {
      DWORD r=DWORD.create(value);
      r.lastError=error;
      lastErrorCode=error;
      return r;
    }

    private static SimSocket find(DWORD s) {
      SimSocket sock;
      return sockets.TryGetValue(s.getValue(), out sock) ? sock : null;
    }

    public  LONG wsaGetLastError() {
      return LONG.create(lastErrorCode);
    }

    public  LONG wsaStartup(WORD wVersionRequested,P_WSADATA lpWSAData) {
      lock (SimulatedBluetoothRadio.sync) {
        startups++;
      }
      IntPtr adr=lpWSAData.getStructurePointer();
      lpWSAData.zeroMemory();
      // wVersion gets whatever version was asked for and no version is refused, whereas the real
      // WSAStartup settles on a version it supports or fails with WSAVERNOTSUPPORTED.
      Win32Base.doPokeWord(adr, 0, wVersionRequested.getValue());
      Win32Base.doPokeWord(adr, 2, 0x0202);
      Win32Base.doPokeBytes(adr, 4, System.Text.Encoding.ASCII.GetBytes("Simulated Bluetooth sockets"), 0, 27);
      Win32Base.doPokeBytes(adr, 261, System.Text.Encoding.ASCII.GetBytes("Running"), 0, 7);
      return result(0, 0);
    }

    public  LONG wsaCleanup() {
      lock (SimulatedBluetoothRadio.sync) {
        if (startups==0) {
          return result(-1, WSANOTINITIALISED);
        }
        startups--;
      }
      return result(0, 0);
    }

    public  DWORD socket(LONG af,LONG type,LONG protocol) {
      lock (SimulatedBluetoothRadio.sync) {
        if (startups==0) {
          return resultDWORD(INVALID_SOCKET, WSANOTINITIALISED);
        }
        if (af.getParamValue()!=AF_BTH || type.getParamValue()!=SOCK_STREAM || protocol.getParamValue()!=BTHPROTO_RFCOMM) {
          return resultDWORD(INVALID_SOCKET, WSAEAFNOSUPPORT);
        }
        uint s=nextSocket++;
        sockets[s]=new SimSocket();
        return resultDWORD(s, 0);
      }
    }

    public  DWORD closesocket(DWORD s) {
      lock (SimulatedBluetoothRadio.sync) {
        SimSocket sock=find(s);
        if (sock==null) {
          return resultDWORD(SOCKET_ERROR, WSAENOTSOCK);
        }
        if (sock.connected) {
          SimulatedBluetoothRadio.openConnections--;
        }
        sockets.Remove(s.getValue());
        Monitor.PulseAll(SimulatedBluetoothRadio.sync);
        return resultDWORD(0, 0);
      }
    }

    /// <summary>
    /// Only the simulated box is in range; any other address times out as an absent device does.
    /// Connecting pairs the box.
    /// </summary>
    public  LONG connect(DWORD s, P_SOCKADDR_BTH name, LONG namelen) {
      lock (SimulatedBluetoothRadio.sync) {
        SimSocket sock=find(s);
        if (sock==null) {
          return result(-1, WSAENOTSOCK);
        }
        if (name.get_addressFamily()!=AF_BTH) {
          return result(-1, WSAEAFNOSUPPORT);
        }
        // Any other address fails at once here, whereas a real connect to an absent device gives
        // WSAETIMEDOUT only after the page timeout has run out; the service class and port in name
        // are not looked at.
        if (!SimulatedBluetoothRadio.isBoxAddress(name.get_btAddr().getValueAsString())) {
          return result(-1, WSAETIMEDOUT);
        }
        sock.connected=true;
        SimulatedBluetoothRadio.remembered=true;
        SimulatedBluetoothRadio.authenticated=true;
        SimulatedBluetoothRadio.openConnections++;
        SimulatedBluetoothRadio.lastUsed=DateTime.Now;
        return result(0, 0);
      }
    }

    public  LONG send(DWORD s,P_Byte buf,LONG len,LONG flags) {
      byte[] data=buf.getBytesAt(0, (uint)len.getValue());
      lock (SimulatedBluetoothRadio.sync) {
        SimSocket sock=find(s);
        if (sock==null) {
          return result(-1, WSAENOTSOCK);
        }
        if (!sock.connected) {
          return result(-1, WSAENOTCONN);
        }
        foreach (byte b in SimulatedBluetoothRadio.box.receive(data)) {
          sock.inbound.Enqueue(b);
        }
        Monitor.PulseAll(SimulatedBluetoothRadio.sync);
        return result(data.Length, 0);
      }
    }

    /// <summary>
    /// Blocks until the box has sent something, as a blocking socket does.
    /// </summary>
    public  LONG recv(DWORD s,P_Byte buf,LONG len,LONG flags) {
      lock (SimulatedBluetoothRadio.sync) {
        while (true) {
          SimSocket sock=find(s);
          if (sock==null) {
            return result(-1, WSAENOTSOCK);
          }
          if (!sock.connected) {
            return result(-1, WSAENOTCONN);
          }
          if (sock.inbound.Count>0) {
            int n=Math.Min(len.getValue(), sock.inbound.Count);
            byte[] data=new byte[n];
            for (int i=0; i<n; i++) {
              data[i]=sock.inbound.Dequeue();
            }
            buf.setValue(data);
            return result(n, 0);
          }
          Monitor.Wait(SimulatedBluetoothRadio.sync);
        }
      }
    }

    /// <summary>
    /// Waits for the sockets in readfds only; on return readfds holds those with data. A null
    /// timeout waits for ever.
    /// </summary>
    public  LONG select(LONG nfds,P_fd_set readfds,P_fd_set writefds,P_fd_set exceptfds,P_timeval timeout) {
      DateTime deadline=(timeout==null) ? DateTime.MaxValue
        : DateTime.Now.AddMilliseconds(timeout.get_tv_sec()*1000.0+timeout.get_tv_usec()/1000.0);
      lock (SimulatedBluetoothRadio.sync) {
        int count=(readfds==null) ? 0 : readfds.get_fd_count();
        while (true) {
          List<int> ready=new List<int>();
          for (int i=0; i<count; i++) {
            SimSocket sock=find(DWORD.create((uint)readfds.get_fd_array(i)));
            if (sock==null) {
              return result(-1, WSAENOTSOCK);
            }
            if (sock.inbound.Count>0) {
              ready.Add(readfds.get_fd_array(i));
            }
          }
          TimeSpan left=deadline-DateTime.Now;
          if (ready.Count>0 || left<=TimeSpan.Zero) {
            if (readfds!=null) {
              readfds.set_fd_count((ushort)ready.Count);
              for (int i=0; i<ready.Count; i++) {
                readfds.set_fd_array(i, ready[i]);
              }
            }
            return result(ready.Count, 0);
          }
          Monitor.Wait(SimulatedBluetoothRadio.sync, (left>TimeSpan.FromMinutes(1)) ? TimeSpan.FromMinutes(1) : left);
        }
      }
    }
  } // class
} // namespace
