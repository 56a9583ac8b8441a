/*
 * Exposes Winsock 2 for Bluetooth sockets: constants for address family, lookup flags, socket
 * options, error codes and protocol UUIDs, followed by thin wrappers that each call convPar, the
 * import and createFromFnResult. Use starts with wsaStartup; the socket calls follow, and
 * wsaCleanup comes last. Service and device discovery runs wsaLookupServiceBegin, then repeated
 * wsaLookupServiceNext, then wsaLookupServiceEnd on one lookup handle. Overlapped receives tie
 * wsaRecv to an event from wsaCreateEvent, which is waited on, read with wsaGetOverlappedResult
 * and reset before reuse. Socket handles pass between these methods as DWORD.
 */
using System;
using win32tools;
using win32tools.parameter;
using System.Runtime.InteropServices;
namespace win32tools.dlls
{
  public class Win32_Ws2_32: Win32Module{
    /// <summary>
    /// AF_BTH and PF_BTH hold the same value; either is passed as the af argument of socket.
    /// </summary>
    public const uint AF_BTH=32;
    public const uint PF_BTH=32;

    /// <summary>
    /// Values for the namespace field of a query set; NS_BTH limits a lookup to Bluetooth.
    /// </summary>
    public const uint NS_ALL=0;
    public const uint NS_BTH=16;

    /// <summary>
    /// Lookup flags are ORed together for dwControlFlags. For example,
    /// LUP_CONTAINERS|LUP_RETURN_NAME|LUP_RETURN_ADDR is 0x0002+0x0010+0x0100 = 0x0112, which asks
    /// for devices with name and address.
    /// </summary>
    public const uint LUP_CONTAINERS=0x0002;
    public const uint LUP_NOCONTAINERS=0x0004;
    public const uint LUP_RETURN_NAME=0x0010;
    public const uint LUP_RETURN_TYPE=0x0020;
    public const uint LUP_RETURN_ADDR=0x0100;
    public const uint LUP_RETURN_BLOB=0x0200;
    /// <summary>
    /// LUP_RETURN_ALL, 0x0FF0, covers every RETURN bit above, from 0x0010 to 0x0200.
    /// </summary>
    public const uint LUP_RETURN_ALL=0x0FF0;
    public const uint LUP_FLUSHCACHE=0x1000;

    /// <summary>
    /// BT_PORT_ANY is 0xFFFFFFFF; set as the port of a SOCKADDR_BTH passed to bind, it lets the
    /// stack pick the channel.
    /// </summary>
    public const uint BT_PORT_ANY=UInt32.MaxValue;
    public const uint BT_PORT_MIN=0x1;
    /// <summary>
    /// UInt16.MaxValue gives 65535, the largest port value.
    /// </summary>
    public const uint BT_PORT_MAX=UInt16.MaxValue;
    public const uint BT_PORT_DYN_FIRST=0x1001;

    /// <summary>
    /// With argp pointing to a nonzero value, ioctlsocket with this command makes the socket
    /// non-blocking. Calls that cannot finish at once then fail with WSAEWOULDBLOCK.
    /// </summary>
    public const uint FIONBIO=(2147772030); // use for ioctlsocket
    
    public const uint SOCK_STREAM=1;         // stream socket
    public const uint SOCK_DGRAM=2;          // datagram socket
    public const uint SOCK_RAW=3;            // raw-protocol interface
    public const uint SOCK_RDM=4;            // reliably-delivered message
    public const uint SOCK_SEQPACKET=5;      // sequenced packet stream

    public const uint BTHPROTO_RFCOMM=0x0003; // bluetooth protocol rfcomm
    public const uint BTHPROTO_L2CAP=0x0100;  // bluetooth protocol l2cap
    
    /// <summary>
    /// Option levels reuse the protocol numbers, so SOL_RFCOMM is 3 and SOL_L2CAP is 0x0100.
    /// </summary>
    public const uint SOL_RFCOMM=BTHPROTO_RFCOMM; // options for rfcomm (also for sol_sdp)
    public const uint SOL_L2CAP=BTHPROTO_L2CAP;   // options for l2cap
    public const uint SOL_SDP  =0x101;            // options for sdp sockets
   
    public const uint SOL_SOCKET=0xffff;    //  options for socket level
    // Option flags per-socket.
    public const uint SO_SNDBUF     =0x1001;         // send buffer size 
    public const uint SO_RCVBUF     =0x1002;         // receive buffer size 
    public const uint SO_SNDLOWAT   =0x1003;         // send low-water mark 
    public const uint SO_RCVLOWAT   =0x1004;         // receive low-water mark 
    public const uint SO_SNDTIMEO   =0x1005;         // send timeout 
    public const uint SO_RCVTIMEO   =0x1006;         // receive timeout 
    public const uint SO_ERROR      =0x1007;         // get error status and clear 
    public const uint SO_TYPE       =0x1008;         // get socket type 
    
    /// <summary>
    /// Both are 0xFFFFFFFF because every native result arrives as uint, so a native -1 shows up as
    /// UInt32.MaxValue. Compare socket results with INVALID_SOCKET and other socket calls with
    /// SOCKET_ERROR.
    /// </summary>
    public const uint  INVALID_SOCKET=UInt32.MaxValue;
    public const uint  SOCKET_ERROR=UInt32.MaxValue;

    public const uint  MSG_OOB=1;
    public const uint  MSG_PEEK=2;
    public const uint  MSG_DONTROUTE=4;

    public const uint  MSG_PARTIAL=0x8000;

    /// <summary>
    /// Winsock error numbers are offsets from WSABASEERR: WSAEWOULDBLOCK is 10035 and WSAENOMORE is
    /// 10102.
    /// </summary>
    public const uint WSABASEERR                  =10000;
    public const uint WSAEWOULDBLOCK              =WSABASEERR+35;
    public const uint WSAENOMORE                  =WSABASEERR+102;
    /// <summary>
    /// The overlapped and handle codes share the small system error numbers instead of the
    /// WSABASEERR range.
    /// </summary>
    public const uint WSA_IO_PENDING              =997;
    public const uint WSA_IO_INCOMPLETE           =996;
    public const uint WSA_INVALID_HANDLE          =6;
    public const uint WSA_INVALID_PARAMETER       =87;
    public const uint WSA_NOT_ENOUGH_MEMORY       =8;
    public const uint WSA_OPERATION_ABORTED       =995;
    public const uint  WSA_WAIT_FAILED            =UInt32.MaxValue;

    // see XP ddk include/setup/logoregk.h
    public const string  SDP_PROTOCOL_UUID      ="{00000001-0000-1000-8000-00805F9B34FB}";
    public const string  UDP_PROTOCOL_UUID      ="{00000002-0000-1000-8000-00805F9B34FB}";
    public const string  RFCOMM_PROTOCOL_UUID   ="{00000003-0000-1000-8000-00805F9B34FB}";
    public const string  TCP_PROTOCOL_UUID      ="{00000004-0000-1000-8000-00805F9B34FB}";
    public const string  TCSBIN_PROTOCOL_UUID   ="{00000005-0000-1000-8000-00805F9B34FB}";
    public const string  TCSAT_PROTOCOL_UUID    ="{00000006-0000-1000-8000-00805F9B34FB}";
    public const string  OBEX_PROTOCOL_UUID     ="{00000008-0000-1000-8000-00805F9B34FB}";
    public const string  IP_PROTOCOL_UUID       ="{00000009-0000-1000-8000-00805F9B34FB}";
    public const string  FTP_PROTOCOL_UUID      ="{0000000A-0000-1000-8000-00805F9B34FB}";
    public const string  HTTP_PROTOCOL_UUID     ="{0000000C-0000-1000-8000-00805F9B34FB}";
    public const string  WSP_PROTOCOL_UUID      ="{0000000E-0000-1000-8000-00805F9B34FB}";
    public const string  BNEP_PROTOCOL_UUID     ="{0000000F-0000-1000-8000-00805F9B34FB}";
    public const string  UPNP_PROTOCOL_UUID     ="{00000010-0000-1000-8000-00805F9B34FB}";
    public const string  HID_PROTOCOL_UUID      ="{00000011-0000-1000-8000-00805F9B34FB}";
    public const string  HCCC_PROTOCOL_UUID     ="{00000012-0000-1000-8000-00805F9B34FB}";
    public const string  HCDC_PROTOCOL_UUID     ="{00000014-0000-1000-8000-00805F9B34FB}";
    public const string  HN_PROTOCOL_UUID       ="{00000016-0000-1000-8000-00805F9B34FB}";
    public const string  AVCTP_PROTOCOL_UUID    ="{00000017-0000-1000-8000-00805F9B34FB}";
    public const string  AVDTP_PROTOCOL_UUID    ="{00000019-0000-1000-8000-00805F9B34FB}";
    public const string  CMPT_PROTOCOL_UUID     ="{0000001B-0000-1000-8000-00805F9B34FB}";
    public const string  UDI_C_PLANE_PROTOCOL_UUID ="{0000001D-0000-1000-8000-00805F9B34FB}";
    /// <summary>
    /// The UUIDs above share the Bluetooth base UUID and differ only in their leading short value.
    /// RFCOMM's 0x0003 and L2CAP's 0x0100 match BTHPROTO_RFCOMM and BTHPROTO_L2CAP.
    /// </summary>
    public const string  L2CAP_PROTOCOL_UUID    ="{00000100-0000-1000-8000-00805F9B34FB}";
    
    // see XP ddk include/setup/logoregk.h
    // Standard Service Class UUIDs
    public const string  ServiceDiscoveryServerServiceClassID_UUID ="{00001000-0000-1000-8000-00805F9B34FB}";
    public const string  BrowseGroupDescriptorServiceClassID_UUID  ="{00001001-0000-1000-8000-00805F9B34FB}";
    public const string  PublicBrowseGroupServiceClass_UUID        = "{00001002-0000-1000-8000-00805F9B34FB}";
    /// <summary>
    /// Braced strings like these parse with new Guid(...). Serial port service class 0x1101 is the
    /// usual service class ID when looking up or connecting to an RFCOMM serial service.
    /// </summary>
    public const string  SerialPortServiceClass_UUID               = "{00001101-0000-1000-8000-00805F9B34FB}";
    
    ///////////////////////////////////////////// Start of API Definition
    
    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSAGetLastError();
    /// <summary>
    /// Reports the error of the last failed Winsock call on the calling thread, so read it right
    /// after the failure and before any other Winsock call.
    /// </summary>
    public  LONG wsaGetLastError() {
      uint retVal=WSAGetLastError();
      return LONG.createFromFnResult(retVal);
    } // wsaGetLastError

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSAStartup(uint wVersionRequested, uint lpWSAData);
    /// <summary>
    /// Must succeed before any other Winsock call. The requested version packs major in the low
    /// byte and minor in the high byte, so 2.2 is 0x0202. Errors come back as the result, not
    /// through wsaGetLastError.
    /// </summary>
    public  LONG wsaStartup(WORD wVersionRequested,P_WSADATA lpWSAData) {
      uint retVal=WSAStartup(convPar(wVersionRequested),convPar(lpWSAData));
      return LONG.createFromFnResult(retVal);
    } // wsaStartup

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSACleanup();
    /// <summary>
    /// Each successful wsaStartup is paired with one wsaCleanup.
    /// </summary>
    public  LONG wsaCleanup() {
      uint retVal=WSACleanup();
      return LONG.createFromFnResult(retVal);
    } // wsaCleanup

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint socket(uint af, uint type, uint protocol);
    /// <summary>
    /// AF_BTH with SOCK_STREAM and BTHPROTO_RFCOMM creates an RFCOMM socket; the result equals
    /// INVALID_SOCKET on failure.
    /// </summary>
    public  DWORD socket(LONG af,LONG type,LONG protocol) {
      uint retVal=socket(convPar(af),convPar(type),convPar(protocol));
      return DWORD.createFromFnResult(retVal);
    } // socket

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint closesocket(uint s);
    public  DWORD closesocket(DWORD s) {
      uint retVal=closesocket(convPar(s));
      return DWORD.createFromFnResult(retVal);
    } // closesocket

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint bind(uint s, uint name, uint namelen);
    /// <summary>
    /// namelen is the byte size of the SOCKADDR_BTH that name points to.
    /// </summary>
    public  LONG bind(DWORD s, P_SOCKADDR_BTH name, LONG namelen) {
      uint retVal=bind(convPar(s),convPar(name),convPar(namelen));
      return LONG.createFromFnResult(retVal);
    } // bind

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint connect(uint s, uint name, uint namelen);
    /// <summary>
    /// On a non-blocking socket, this returns SOCKET_ERROR with WSAEWOULDBLOCK while the connection
    /// is pending; completion shows up as writability in select.
    /// </summary>
    public  LONG connect(DWORD s, P_SOCKADDR_BTH name, LONG namelen) {
      uint retVal=connect(convPar(s),convPar(name),convPar(namelen));
      return LONG.createFromFnResult(retVal);
    } // connect

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint setsockopt(uint s, uint level, uint optname, uint optval, uint optlen);
    /// <summary>
    /// optval points to optlen bytes holding the option value; for example, SO_RCVBUF at SOL_SOCKET
    /// takes a 4-byte integer.
    /// </summary>
    public  LONG setsockopt(DWORD s, LONG level, LONG optname ,P_Byte optval, LONG optlen) {
      uint retVal=setsockopt(convPar(s),convPar(level),convPar(optname),convPar(optval),convPar(optlen));
      return LONG.createFromFnResult(retVal);
    } // setsockopt


    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint send(uint s, uint buf, uint len, uint flags);
    /// <summary>
    /// Returns the number of bytes sent, which may be less than len, or SOCKET_ERROR.
    /// </summary>
    public  LONG send(DWORD s,P_Byte buf,LONG len,LONG flags) {
      uint retVal=send(convPar(s),convPar(buf),convPar(len),convPar(flags));
      return LONG.createFromFnResult(retVal);
    } // send
    


    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint recv(uint s, uint buf, uint len, uint flags);
    /// <summary>
    /// A result of 0 means the peer closed the connection gracefully, and SOCKET_ERROR means
    /// failure. On a non-blocking socket, WSAEWOULDBLOCK means no data yet.
    /// </summary>
    public  LONG recv(DWORD s,P_Byte buf,LONG len,LONG flags) {
      uint retVal=recv(convPar(s),convPar(buf),convPar(len),convPar(flags));
      return LONG.createFromFnResult(retVal);
    } // recv

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSARecv(uint s, uint lpBuffers, uint dwBufferCount, uint lpNumberOfBytesReceived, uint lpFlags, uint lpOverlapped, uint lpCompletionRoutine);
    /// <summary>
    /// With an overlapped structure, 0 means the data arrived at once, and SOCKET_ERROR with
    /// WSA_IO_PENDING means the receive was queued. The buffers and overlapped structure must stay
    /// in place until completion is collected through wsaGetOverlappedResult.
    /// </summary>
    public  LONG wsaRecv(DWORD s,P_WSABUF lpBuffers,DWORD dwBufferCount,P_DWORD lpNumberOfBytesReceived,P_DWORD lpFlags,P_OVERLAPPED lpOverlapped,PROCPOINTER lpCompletionRoutine) {
      uint retVal=WSARecv(convPar(s),convPar(lpBuffers),convPar(dwBufferCount),convPar(lpNumberOfBytesReceived)
        ,convPar(lpFlags),convPar(lpOverlapped),convPar(lpCompletionRoutine));
      return LONG.createFromFnResult(retVal);
    } // wsaRecv


    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSACreateEvent();
    /// <summary>
    /// The event starts nonsignaled and is manual-reset; on failure the returned handle is null.
    /// </summary>
    public  HANDLE wsaCreateEvent() {
      uint retVal=WSACreateEvent();
      return HANDLE.createFromFnResult(retVal);
    } // wsaCreateEvent


    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSAWaitForMultipleEvents(uint cEvents, uint lphEvents, uint fWaitAll, uint dwTimeout, uint fAlertable);
    /// <summary>
    /// lphEvents points to an array of cEvents handles. The result is the index of the signaled
    /// event, counted from WSA_WAIT_EVENT_0, or a timeout value, or WSA_WAIT_FAILED.
    /// </summary>
    public  DWORD wsaWaitForMultipleEvents(DWORD cEvents,POINTER lphEvents,BOOL fWaitAll,DWORD dwTimeout,BOOL fAlertable) {
      uint retVal=WSAWaitForMultipleEvents(convPar(cEvents),convPar(lphEvents),convPar(fWaitAll),convPar(dwTimeout),convPar(fAlertable));
      return DWORD.createFromFnResult(retVal);
    } // wsaWaitForMultipleEvents

    
    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSAGetOverlappedResult(uint s, uint lpOverlapped, uint lpcbTRansfer, uint fWait, uint lpdwFlags);
    /// <summary>
    /// With fWait false and the operation still running, this returns false and the last error is
    /// WSA_IO_INCOMPLETE; otherwise lpcbTRansfer receives the byte count.
    /// </summary>
    public  BOOL  wsaGetOverlappedResult(DWORD s,P_OVERLAPPED lpOverlapped,P_DWORD lpcbTRansfer,BOOL fWait,P_DWORD lpdwFlags) {
      uint retVal=WSAGetOverlappedResult(convPar(s),convPar(lpOverlapped),convPar(lpcbTRansfer),convPar(fWait),convPar(lpdwFlags));
      return BOOL.createFromFnResult(retVal);
    } // wsaGetOverlappedResult

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSACloseEvent(uint hEvent);
    public  BOOL wsaCloseEvent(HANDLE hEvent) {
      uint retVal=WSACloseEvent(convPar(hEvent));
      return BOOL.createFromFnResult(retVal);
    } // wsaCloseEvent


    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSAResetEvent(uint hEvent);
    /// <summary>
    /// The events are manual-reset, so one left signaled must be reset before it is reused, or the
    /// next wait returns at once.
    /// </summary>
    public  BOOL wsaResetEvent(HANDLE hEvent) {
      uint retVal=WSAResetEvent(convPar(hEvent));
      return BOOL.createFromFnResult(retVal);
    } // wsaResetEvent

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint ioctlsocket(uint s, uint cmd, uint argp);
    /// <summary>
    /// argp is in/out: for FIONBIO it supplies the mode, and for query commands it receives the
    /// value.
    /// </summary>
    public  LONG ioctlsocket(DWORD s,LONG cmd,P_DWORD argp) {
      uint retVal=ioctlsocket(convPar(s),convPar(cmd),convPar(argp));
      return LONG.createFromFnResult(retVal);
    } // ioctlsocket

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint select(uint nfds, uint readfds, uint writefds, uint exceptfds, uint timeout);
    /// <summary>
    /// nfds is ignored by Winsock. The result is the number of ready sockets, 0 on timeout or
    /// SOCKET_ERROR; a null timeout blocks until a socket is ready.
    /// </summary>
    public  LONG select(LONG nfds,P_fd_set readfds,P_fd_set writefds,P_fd_set exceptfds,P_timeval timeout) {
      uint retVal=select(convPar(nfds),convPar(readfds),convPar(writefds),convPar(exceptfds),convPar(timeout));
      return LONG.createFromFnResult(retVal);
    } // select

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSALookupServiceBeginW(uint lpqsRestrictions, uint dwControlFlags, uint lphLookup);
    /// <summary>
    /// With NS_BTH and LUP_CONTAINERS, this starts a device search; without LUP_CONTAINERS, it
    /// searches services. lphLookup receives the handle used by the Next and End calls.
    /// </summary>
    public  LONG wsaLookupServiceBegin(P_WSAQUERYSET lpqsRestrictions,DWORD dwControlFlags,P_HANDLE lphLookup) {
      uint retVal=WSALookupServiceBeginW(convPar(lpqsRestrictions),convPar(dwControlFlags),convPar(lphLookup));
      return LONG.createFromFnResult(retVal);
    } // wsaLookupServiceBegin

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSALookupServiceNextW(uint hLookup, uint dwControlFlags, uint lpdwBufferLength, uint lpqsResults);
    /// <summary>
    /// lpdwBufferLength is in/out. If lpqsResults is too small, the call fails and the length is
    /// set to the size needed, so retry with that size. The end of results is reported as a no-more
    /// error.
    /// </summary>
    public  LONG wsaLookupServiceNext(HANDLE hLookup,DWORD dwControlFlags,P_DWORD lpdwBufferLength,P_WSAQUERYSET lpqsResults) {
      uint retVal=WSALookupServiceNextW(convPar(hLookup),convPar(dwControlFlags),convPar(lpdwBufferLength),convPar(lpqsResults));
      return LONG.createFromFnResult(retVal);
    } // wsaLookupServiceNext

    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSALookupServiceEnd(uint hLookup);
    /// <summary>
    /// Ends the lookup begun by wsaLookupServiceBegin; call it also after an early exit from the
    /// Next loop.
    /// </summary>
    public  LONG wsaLookupServiceEnd(HANDLE hLookup) {
      uint retVal=WSALookupServiceEnd(convPar(hLookup));
      return LONG.createFromFnResult(retVal);
    } // wsaLookupServiceEnd
    
    [DllImport("Ws2_32.dll", SetLastError=true)]
    private static extern uint WSAAddressToStringW(uint lpsaAddress, uint dwAddressLength, uint lpProtocolInfo, uint lpszAddressString, uint lpdwAddressStringLength);
    /// <summary>
    /// lpdwAddressStringLength is in/out and counts WCHARs. It gives the size of lpszAddressString
    /// and returns the length written, or the length needed when the buffer is too small.
    /// </summary>
    public  LONG wsaAddressToString(P_SOCKADDR_BTH lpsaAddress,DWORD dwAddressLength,POINTER lpProtocolInfo,P_WCHAR lpszAddressString,P_DWORD lpdwAddressStringLength) {
      uint retVal=WSAAddressToStringW(convPar(lpsaAddress),convPar(dwAddressLength),convPar(lpProtocolInfo),convPar(lpszAddressString),convPar(lpdwAddressStringLength));
      return LONG.createFromFnResult(retVal);
    } // wsaAddressToString

    
    
    
    
    
  } // class
} // namespace
