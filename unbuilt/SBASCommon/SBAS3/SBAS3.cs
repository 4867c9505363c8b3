using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using SBUtils;
using SBSocket;
using SBSimpleFTPS;

namespace SBAS3
{
	/// <summary>
    /// TElAS3FTPOptions class defines the settings for sending data over Simple FTPs or FTP.
    /// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class TElAS3FTPOptions : TSBDisposableBase
	{
		/// <summary>
		/// This is the client whose settings this wrapper exposes. It is not owned by the wrapper,
		/// and it becomes null after Destroy.
		/// </summary>
		internal SBSimpleFTPS.TElSimpleFTPSClient FClient;
		
		internal string GetAccountInfo()
		{
			return FClient.AccountInfo;
		}

		internal bool GetAdjustPasvAddress()
		{
			return FClient.AdjustPasvAddress;
		}

		internal short GetAuthCmd()
		{
			return FClient.AuthCmd;
		}

		/// <summary>
		/// The Ext*Supported and ModeZSupported values describe the remote server. They are
		/// read-only here and hidden from the property grid, so they have no setters.
		/// </summary>
		internal bool GetExtMDTMSupported()
		{
			return FClient.ExtMDTMSupported;
		}

		internal bool GetExtMLSTSupported()
		{
			return FClient.ExtMLSTSupported;
		}

		internal bool GetExtRESTSupported()
		{
			return FClient.ExtRESTSupported;
		}

		internal bool GetExtSIZESupported()
		{
			return FClient.ExtSIZESupported;
		}

		internal bool GetExtXCRCSupported()
		{
			return FClient.ExtXCRCSupported;
		}

		internal bool GetExtXMD5Supported()
		{
			return FClient.ExtXMD5Supported;
		}

		internal bool GetExtXSHA1Supported()
		{
			return FClient.ExtXSHA1Supported;
		}

		/// <summary>
		/// This reflects the client's most recently received reply, so its value changes with every
		/// command sent over the command socket.
		/// </summary>
		internal string GetLastReply()
		{
			return FClient.LastReceivedReply;
		}

		internal bool GetModeZ()
		{
			return FClient.ModeZ;
		}

		internal byte GetModeZLevel()
		{
			return FClient.ModeZLevel;
		}

		internal bool GetModeZSupported()
		{
			return FClient.ModeZSupported;
		}

		/// <summary>
		/// The value is passed through as a plain int, and no bits are checked or masked here.
		/// </summary>
		internal int GetOptions()
		{
			return FClient.Options;
		}

		internal bool GetPassiveMode()
		{
			return FClient.PassiveMode;
		}

		internal string GetPassword()
		{
			return FClient.Password;
		}

		/// <summary>
		/// This getter always returns 0 and never reads the client. The RemoteCodePage property
		/// therefore shows 0, whatever was set and whatever its DefaultValue says.
		/// </summary>
		internal int GetRemoteCodePage()
		{
			return 0;
		}

		internal string GetRemoteCharset()
		{
			return FClient.RemoteCharset;
		}

		internal short GetTransferType()
		{
			return FClient.TransferType;
		}

		internal bool GetUseFEATCmd()
		{
			return FClient.UseFEATCmd;
		}

		internal string GetUserName()
		{
			return FClient.Username;
		}

		internal bool GetUseSIZECmd()
		{
			return FClient.UseSIZECmd;
		}

		internal void SetAccountInfo(string Value)
		{
			FClient.AccountInfo = Value;
		}

		internal void SetAdjustPasvAddress(bool Value)
		{
			FClient.AdjustPasvAddress = Value;
		}

		internal void SetAuthCmd(short Value)
		{
			FClient.AuthCmd = Value;
		}

		internal void SetModeZ(bool Value)
		{
			FClient.ModeZ = Value;
		}

		internal void SetModeZLevel(byte Value)
		{
			FClient.ModeZLevel = Value;
		}

		internal void SetOptions(int Value)
		{
			FClient.Options = Value;
		}

		internal void SetPassiveMode(bool Value)
		{
			FClient.PassiveMode = Value;
		}

		internal void SetPassword(string Value)
		{
			FClient.Password = Value;
		}

		/// <summary>
		/// This setter has an empty body, so a value set through RemoteCodePage is dropped.
		/// </summary>
		internal void SetRemoteCodePage(int Value)
		{
		}

		internal void SetRemoteCharset(string Value)
		{
			FClient.RemoteCharset = Value;
		}

		internal void SetTransferType(short Value)
		{
			FClient.TransferType = Value;
		}

		internal void SetUseFEATCmd(bool Value)
		{
			FClient.UseFEATCmd = Value;
		}

		internal void SetUserName(string Value)
		{
			FClient.Username = Value;
		}

		internal void SetUseSIZECmd(bool Value)
		{
			FClient.UseSIZECmd = Value;
		}

		/// <summary>
		/// The wrapper stores no values of its own. Every property reads and writes the client
		/// passed in here, so two wrappers built on the same client see each other's edits. A null
		/// client is accepted, but any later property access then throws a NullReferenceException.
		/// </summary>
		public TElAS3FTPOptions(SBSimpleFTPS.TElSimpleFTPSClient AClient)
			: base()
		{
			FClient = AClient;
		}

		/// <summary>
		/// This only drops the reference to the client and never disposes it, so the client stays
		/// usable by whoever created it. After this call, any getter, setter or Assign on this
		/// wrapper throws a NullReferenceException.
		/// </summary>
		public override void Destroy()
		{
			FClient = null;
			base.Destroy();
		}

		/// <summary>
		/// The copy goes from client to client, not from wrapper to wrapper. Source must still hold
		/// a client, because Source.FClient is read directly. Only the fields listed below are
		/// written to the target, and any other target setting keeps its current value.
		/// </summary>
		public void Assign(TElAS3FTPOptions Source)
		{
			FClient.AccountInfo = Source.FClient.AccountInfo;
			FClient.AdjustPasvAddress = Source.FClient.AdjustPasvAddress;
			FClient.AuthCmd = Source.FClient.AuthCmd;
			FClient.ModeZ = Source.FClient.ModeZ;
			FClient.ModeZLevel = Source.FClient.ModeZLevel;
			FClient.Options = Source.FClient.Options;
			FClient.PassiveMode = Source.FClient.PassiveMode;
			FClient.Password = Source.FClient.Password;
			FClient.RemoteCharset = Source.FClient.RemoteCharset;
			FClient.TransferType = Source.FClient.TransferType;
			FClient.UseFEATCmd = Source.FClient.UseFEATCmd;
			FClient.Username = Source.FClient.Username;
			FClient.UseSIZECmd = Source.FClient.UseSIZECmd;
		}

		/// <summary>
        /// Specifies if the remote server supports MDTM extension.
        /// </summary>
		[Browsable(false)]
		public bool ExtMDTMSupported { get { return GetExtMDTMSupported(); } }

		/// <summary>
        /// Specifies if the remote server supports MLST extension.
        /// </summary>
		[Browsable(false)]
		public bool ExtMLSTSupported { get { return GetExtMLSTSupported(); } }

		/// <summary>
        /// Specifies if the remote server supports REST extension.
        /// </summary>
		[Browsable(false)]
		public bool ExtRESTSupported { get { return GetExtRESTSupported(); } }

		/// <summary>
        /// Specifies if the remote server supports SIZE extension.
        /// </summary>
		[Browsable(false)]
		public bool ExtSIZESupported { get { return GetExtSIZESupported(); } }

		/// <summary>
        /// Specifies if the server supports XCRC extension.
        /// </summary>
		[Browsable(false)]
		public bool ExtXCRCSupported { get { return GetExtXCRCSupported(); } }

		/// <summary>
        /// Specifies if the server supports XMD5 extension.
        /// </summary>
		[Browsable(false)]
		public bool ExtXMD5Supported { get { return GetExtXMD5Supported(); } }

		/// <summary>
        /// Specifies if the remote server supports XSHA1 extension.
        /// </summary>
		[Browsable(false)]
		public bool ExtXSHA1Supported { get { return GetExtXSHA1Supported(); } }

		/// <summary>
        /// Specifies the last reponse that was received from the server on the command socket.
        /// </summary>
		[Browsable(false)]
		public string LastReply { get { return GetLastReply(); } }

		/// <summary>
        /// Indicates if the remote server supports MODE Z transfers.
        /// </summary>
		[Browsable(false)]
		public bool ModeZSupported { get { return GetModeZSupported(); } }

		/// <summary>
        /// Specifies the account information used when logging into remote server.
        /// </summary>
		public string AccountInfo { get { return GetAccountInfo(); } set { SetAccountInfo(value); } }

		/// <summary>
        /// Specifies whether the address of the remote host in passive mode should be adjusted automatically.
        /// </summary>
        [Description("Specifies whether the address of the remote host in passive mode should be adjusted automatically.")]
        [DefaultValue(true)]
		public bool AdjustPasvAddress { get { return GetAdjustPasvAddress(); } set { SetAdjustPasvAddress(value); } }

		/// <summary>
        /// Specifies an authorization command that should be sent to server to request an explicit SSL session.
        /// </summary>
        [Description("Specifies an authorization command that should be sent to server to request an explicit SSL session.")]
        [DefaultValue(0)]
		public short AuthCmd { get { return GetAuthCmd(); } set { SetAuthCmd(value); } }

		/// <summary>
        /// Specifies whether the in-flight ZLib data compression is turned on.
        /// </summary>
        [Description("Specifies whether the in-flight ZLib data compression is turned on.")]
        [DefaultValue(false)]
		public bool ModeZ { get { return GetModeZ(); } set { SetModeZ(value); } }

		/// <summary>
        /// Specifies the level of compression.
        /// </summary>
        [Description("Specifies the level of compression.")]
        [DefaultValue(8)]
		public byte ModeZLevel { get { return GetModeZLevel(); } set { SetModeZLevel(value); } }
    	
		/// <summary>
        /// Can enable or disable various sub-algorithms. 
        /// </summary>
        [Description("")]
        [DefaultValue(0)]
		public int Options { get { return GetOptions(); } set { SetOptions(value); } }

		/// <summary>
        /// Specifies if passive or active data transfer mode should be used for uploads and downloads.
        /// </summary>
        [Description("Specifies if passive or active data transfer mode should be used for uploads and downloads.")]
        [DefaultValue(false)]
		public bool PassiveMode { get { return GetPassiveMode(); } set { SetPassiveMode(value); } }


		/// <summary>
        /// Specifies a password that should be used for authentication on server side.
        /// </summary>
        [Description("Specifies a password that should be used for authentication on server side.")]
		public string Password { get { return GetPassword(); } set { SetPassword(value); } }

		/// <summary>
        /// Specifies what codepage (and charset) the remote server uses.
        /// </summary>
        [Description("Specifies what codepage (and charset) the remote server uses.")]
        [DefaultValue(20127)]
        public Int32 RemoteCodePage { get { return GetRemoteCodePage(); } set { SetRemoteCodePage(value); } }

		/// <summary>
        /// Specifies the remote charset the client employs to communicate with the server.
        /// </summary>
		public string RemoteCharset { get { return GetRemoteCharset(); } set { SetRemoteCharset(value); } }

		/// <summary>
        /// Specifies the type of transferred data.
        /// </summary>
        [Description("Specifies the type of transferred data.")]
        [DefaultValue(1)]
		public short TransferType { get { return GetTransferType(); } set { SetTransferType(value); } }

		/// <summary>
        /// Specifies whether FEAT command is sent when the client is logged in.
        /// </summary>
        [Description("Specifies whether FEAT command is sent when the client is logged in.")]
        [DefaultValue(true)]
		public bool UseFEATCmd { get { return GetUseFEATCmd(); } set { SetUseFEATCmd(value); } }

		/// <summary>
        /// Specifies the username that should be used for authentication on server side.
        /// </summary>
        [Description("Specifies the username that should be used for authentication on server side.")]
		public string UserName { get { return GetUserName(); } set { SetUserName(value); } }

		/// <summary>
        /// Specifies whether SIZE command is sent when the data is downloaded.
        /// </summary>
        [Description("Specifies whether SIZE command is sent when the data is downloaded.")]
        [DefaultValue(true)]
		public bool UseSIZECmd { get { return GetUseSIZECmd(); } set { SetUseSIZECmd(value); } }
	}

	/// <summary>
    /// TElAS3ProxyOptions class defines settings of a Proxy server.
    /// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class TElAS3ProxyOptions : TSBDisposableBase
	{
		/// <summary>
		/// The proxy settings are reached through this client's ProxySettings. Every accessor
		/// depends on that object being present.
		/// </summary>
		internal SBSimpleFTPS.TElSimpleFTPSClient FClient;
		
		internal string GetHost()
		{
			return FClient.ProxySettings.Host;
		}

		internal string GetPassword()
		{
			return FClient.ProxySettings.Password;
		}

		/// <summary>
		/// The proxy port is held as an int and cast unchecked to ushort, so values above 65535
		/// wrap around. For example, 65536 reads back as 0 and 65557 reads back as 21.
		/// </summary>
		internal ushort GetPort()
		{
			return (ushort)FClient.ProxySettings.Port;
		}

		internal short GetProxyType()
		{
			return FClient.ProxySettings.ProxyType;
		}

		internal string GetUserName()
		{
			return FClient.ProxySettings.Username;
		}

		internal void SetHost(string Value)
		{
			FClient.ProxySettings.Host = Value;
		}

		internal void SetPassword(string Value)
		{
			FClient.ProxySettings.Password = Value;
		}

		/// <summary>
		/// Widening a ushort to int is lossless, so every value from 0 to 65535 reaches the client
		/// unchanged.
		/// </summary>
		internal void SetPort(ushort Value)
		{
			FClient.ProxySettings.Port = (int)Value;
		}

		internal void SetProxyType(short Value)
		{
			FClient.ProxySettings.ProxyType = Value;
		}

		internal void SetUserName(string Value)
		{
			FClient.ProxySettings.Username = Value;
		}

		/// <summary>
		/// As with the FTP options, this wrapper only forwards calls to the given client and keeps
		/// no state of its own.
		/// </summary>
		public TElAS3ProxyOptions(SBSimpleFTPS.TElSimpleFTPSClient AClient)
			: base()
		{
			FClient = AClient;
		}

		/// <summary>
		/// This only clears the reference. The proxy settings on the client are left as they are.
		/// </summary>
		public override void Destroy()
		{
			FClient = null;
			base.Destroy();
		}

		/// <summary>
		/// Both wrappers must still hold a client, because the target's and the source's
		/// ProxySettings are both read without a null check. The port is copied as the raw int, so
		/// it does not pass through the ushort cast.
		/// </summary>
		public void Assign(TElAS3ProxyOptions Source)
		{
			FClient.ProxySettings.Host = Source.FClient.ProxySettings.Host;
			FClient.ProxySettings.Password = Source.FClient.ProxySettings.Password;
			FClient.ProxySettings.Port = Source.FClient.ProxySettings.Port;
			FClient.ProxySettings.ProxyType = Source.FClient.ProxySettings.ProxyType;
			FClient.ProxySettings.Username = Source.FClient.ProxySettings.Username;
		}

		/// <summary>
        /// Specifies proxy server address.
        /// </summary>
        [Description("Specifies proxy server address.")]
		public string Host { get { return GetHost(); } set { SetHost(value); } }

		/// <summary>
        /// Specifies password for authorization on the proxy server.
        /// </summary>
        [Description("Specifies password for authorization on the proxy server.")]
		public string Password { get { return GetPassword(); } set { SetPassword(value); } }

		/// <summary>
        /// Specifies port on the proxy server.
        /// </summary>
        [Description("Specifies port on the proxy server.")]
        [DefaultValue(21)]
		public ushort Port { get { return GetPort(); } set { SetPort(value); } }

		/// <summary>
        /// Specifies proxy server type.
        /// </summary>
        [Description("Specifies proxy server type.")]
        [DefaultValue(0)]
		public short ProxyType { get { return GetProxyType(); } set { SetProxyType(value); } }

		/// <summary>
        /// Specifies username for authorization on the proxy server.
        /// </summary>
        [Description("Specifies username for authorization on the proxy server.")]
		public string UserName { get { return GetUserName(); } set { SetUserName(value); } }
	}

	/// <summary>
    /// TElAS3SocketOptions class defines socket settings for Simple FTPs or FTP.
    /// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class TElAS3SocketOptions : TSBDisposableBase
	{
		/// <summary>
		/// This is the client whose socket, timeout and speed-limit settings this wrapper exposes.
		/// It becomes null after Destroy.
		/// </summary>
		internal SBSimpleFTPS.TElSimpleFTPSClient FClient;
		
		internal string GetAddress()
		{
			return FClient.Address;
		}

		internal int GetBufferSize()
		{
			return FClient.FTPBufferSize;
		}

		internal SBSocket.TElClientSocketBinding GetCommandBinding()
		{
			return FClient.CommandSocketBinding;
		}

		internal int GetConcurrentConnections()
		{
			return FClient.ConcurrentConnections;
		}

		internal SBSocket.TElClientSocketBinding GetDataBinding()
		{
			return FClient.DataSocketBinding;
		}

		internal int GetIncomingSpeedLimit()
		{
			return FClient.IncomingSpeedLimit;
		}

		internal int GetListenTimeout()
		{
			return FClient.ListenTimeout;
		}

		/// <summary>
		/// The default of 5242880 equals 5 * 1024 * 1024.
		/// </summary>
		internal long GetMinSizeForConcurrentDownload()
		{
			return FClient.MinSizeForConcurrentDownload;
		}

		internal int GetOutgoingSpeedLimit()
		{
			return FClient.OutgoingSpeedLimit;
		}

		/// <summary>
		/// The cast is unchecked, so a client port above 65535 wraps here. For example, 70000 reads
		/// back as 4464 (70000 - 65536).
		/// </summary>
		internal ushort GetPort()
		{
			return (ushort)FClient.Port;
		}

		internal int GetTimeout()
		{
			return FClient.SocketTimeout;
		}

		internal int GetTransferTimeout()
		{
			return FClient.TransferTimeout;
		}

		internal bool GetUseIPv6()
		{
			return FClient.UseIPv6;
		}

		internal bool GetUseProxyForData()
		{
			return FClient.UseProxySettingsForDataChannel;
		}

		/// <summary>
		/// UsingIPv6 reports what the client actually uses, while UseIPv6 is only the requested
		/// setting. The two can differ, which is why this one has no setter.
		/// </summary>
		internal bool GetUsingIPv6()
		{
			return FClient.UsingIPv6;
		}

		internal void SetAddress(string Value)
		{
			FClient.Address = Value;
		}

		internal void SetBufferSize(int Value)
		{
			FClient.FTPBufferSize = Value;
		}

		internal void SetCommandBinding(SBSocket.TElClientSocketBinding Value)
		{
			FClient.CommandSocketBinding = Value;
		}

		internal void SetConcurrentConnections(int Value)
		{
			FClient.ConcurrentConnections = Value;
		}

		internal void SetDataBinding(SBSocket.TElClientSocketBinding Value)
		{
			FClient.DataSocketBinding = Value;
		}

		internal void SetIncomingSpeedLimit(int Value)
		{
			FClient.IncomingSpeedLimit = Value;
		}

		internal void SetListenTimeout(int Value)
		{
			FClient.ListenTimeout = Value;
		}

		internal void SetMinSizeForConcurrentDownload(long Value)
		{
			FClient.MinSizeForConcurrentDownload = Value;
		}

		internal void SetOutgoingSpeedLimit(int Value)
		{
			FClient.OutgoingSpeedLimit = Value;
		}

		internal void SetPort(ushort Value)
		{
			FClient.Port = (int)Value;
		}

		internal void SetTimeout(int Value)
		{
			FClient.SocketTimeout = Value;
		}

		internal void SetTransferTimeout(int Value)
		{
			FClient.TransferTimeout = Value;
		}

		internal void SetUseIPv6(bool Value)
		{
			FClient.UseIPv6 = Value;
		}

		internal void SetUseProxyForData(bool Value)
		{
			FClient.UseProxySettingsForDataChannel = Value;
		}

		/// <summary>
		/// The client's own DNS object is returned, not a copy. Edits made to it in a property grid
		/// act on the client directly.
		/// </summary>
		internal TElDNSSettings GetDNS()
		{
			return FClient.DNS;
		}
		/// <summary>
		/// The incoming settings are copied into the client's existing DNS object instead of
		/// replacing it. That means a reference taken earlier from GetDNS stays valid, and later
		/// changes to AValue do not reach the client. AValue is handed to Assign as is.
		/// </summary>
		internal void SetDNS(TElDNSSettings AValue)
		{
			FClient.DNS.Assign(AValue);
		}

		/// <summary>
		/// Every socket option is read from and written to this client live. No values are cached
		/// in the wrapper.
		/// </summary>
		public TElAS3SocketOptions(SBSimpleFTPS.TElSimpleFTPSClient AClient)
			: base()
		{
			FClient = AClient;
		}

		/// <summary>
		/// This only clears the reference, and the client and its socket bindings are left
		/// untouched.
		/// </summary>
		public override void Destroy()
		{
			FClient = null;
			base.Destroy();
		}

		/// <summary>
		/// The fields are copied in this order, and the port goes across as the raw int without the
		/// ushort cast. The two socket bindings are assigned by reference from the source client.
		/// DNS settings are not part of this copy.
		/// </summary>
		public void Assign(TElAS3SocketOptions Source)
		{
			FClient.Address = Source.FClient.Address;
			FClient.CommandSocketBinding = Source.FClient.CommandSocketBinding;
			FClient.DataSocketBinding = Source.FClient.DataSocketBinding;
			FClient.ConcurrentConnections = Source.FClient.ConcurrentConnections;
			FClient.FTPBufferSize = Source.FClient.FTPBufferSize;
			FClient.IncomingSpeedLimit = Source.FClient.IncomingSpeedLimit;
			FClient.ListenTimeout = Source.FClient.ListenTimeout;
			FClient.MinSizeForConcurrentDownload = Source.FClient.MinSizeForConcurrentDownload;
			FClient.OutgoingSpeedLimit = Source.FClient.OutgoingSpeedLimit;
			FClient.Port = Source.FClient.Port;
			FClient.SocketTimeout = Source.FClient.SocketTimeout;
			FClient.TransferTimeout = Source.FClient.TransferTimeout;
			FClient.UseIPv6 = Source.FClient.UseIPv6;
			FClient.UseProxySettingsForDataChannel = Source.FClient.UseProxySettingsForDataChannel;
		}

		/// <summary>
        /// Specifies whether IP v6 is used.
        /// </summary>
        [Description("Specifies whether IP v6 is used.")]
		[Browsable(false)]
		public bool UsingIPv6 { get { return GetUsingIPv6(); } }

		/// <summary>
        /// Specifies the address of the host to connect to.
        /// </summary>
        [Description("Specifies the address of the host to connect to.")]
		public string Address { get { return GetAddress(); } set { SetAddress(value); } }

		/// <summary>
        /// Specifies the size of data channel chunk.
        /// </summary>
        [Description("Specifies the size of data channel chunk.")]
        [DefaultValue(1024)]
		public int BufferSize { get { return GetBufferSize(); } set { SetBufferSize(value); } }

		/// <summary>
        /// This property specifies local binding of the command socket.
        /// </summary>
        [Description("This property specifies local binding of the command socket.")]
		public TElClientSocketBinding CommandBinding { get { return GetCommandBinding(); } set { SetCommandBinding(value); } }

		/// <summary>
        /// Specifies the maximal number of concurrent connections.
        /// </summary>
        [Description("Specifies the maximal number of concurrent connections.")]
        [DefaultValue(1)]
		public int ConcurrentConnections { get { return GetConcurrentConnections(); } set { SetConcurrentConnections(value); } }

		/// <summary>
        /// This property specifies local binding of the data socket.
        /// </summary>
        [Description("This property specifies local binding of the data socket.")]
		public TElClientSocketBinding DataBinding { get { return GetDataBinding(); } set { SetDataBinding(value); } }

		/// <summary>
        /// This property specifies DNS settings.
        /// </summary>
		public TElDNSSettings DNS { get { return GetDNS(); } set { SetDNS(value); } }

		/// <summary>
        /// Specifies the incoming traffic limit. The value of 0 (zero) means "no limitation".
        /// </summary>
        [Description("Specifies the incoming traffic limit. The value of 0 (zero) means \"no limitation\".")]
        [DefaultValue(0)]
		public int IncomingSpeedLimit { get { return GetIncomingSpeedLimit(); } set { SetIncomingSpeedLimit(value); } }

		/// <summary>
        /// Specifies maximal time during which the listening socket will be open in the active mode.
        /// </summary>
        [Description("Specifies maximal time during which the listening socket will be open in the active mode.")]
        [DefaultValue(60000)]
		public int ListenTimeout { get { return GetListenTimeout(); } set { SetListenTimeout(value); } }

		/// <summary>
        /// Specifies the minimal size of the downloaded file that makes concurrent download being used.
        /// </summary>
        [Description("Specifies the minimal size of the downloaded file that makes concurrent download being used.")]
        [DefaultValue(5242880)]
		public long MinSizeForConcurrentDownload { get { return GetMinSizeForConcurrentDownload(); } set { SetMinSizeForConcurrentDownload(value); } }

		/// <summary>
        /// Specifies the outgoing traffic limit. The value of 0 (zero) means "no limitation".
        /// </summary>
        [Description("Specifies the outgoing traffic limit. The value of 0 (zero) means \"no limitation\".")]
        [DefaultValue(0)]
		public int OutgoingSpeedLimit { get { return GetOutgoingSpeedLimit(); } set { SetOutgoingSpeedLimit(value); } }

		/// <summary>
        /// This property specifies the port on the host to connect to.
        /// </summary>
        [Description("This property specifies the port on the host to connect to.")]
        [DefaultValue(21)]
		public ushort Port { get { return GetPort(); } set { SetPort(value); } }

		/// <summary>
        /// Specifies a time period during which the client will try to establish socket connection to server.
        /// </summary>
        [Description("Specifies a time period during which the client will try to establish socket connection to server.")]
        [DefaultValue(60000)]
		public int Timeout { get { return GetTimeout(); } set { SetTimeout(value); } }

		/// <summary>
        /// Specifies how long a client should wait for data connection from remote side to be accepted.
        /// </summary>
        [Description("Specifies how long a client should wait for data connection from remote side to be accepted.")]
        [DefaultValue(20000)]
		public int TransferTimeout { get { return GetTransferTimeout(); } set { SetTransferTimeout(value); } }

		/// <summary>
        /// Specifies whether IP v6 should be used.
        /// </summary>
        [Description("Specifies whether IP v6 should be used.")]
        [DefaultValue(false)]
		public bool UseIPv6 { get { return GetUseIPv6(); } set { SetUseIPv6(value); } }

		/// <summary>
        /// Specifies if proxy settings should be used for data channel.
        /// </summary>
        [Description("Specifies if proxy settings should be used for data channel.")]
        [DefaultValue(false)]
		public bool UseProxyForData { get { return GetUseProxyForData(); } set { SetUseProxyForData(value); } }
	}

}
