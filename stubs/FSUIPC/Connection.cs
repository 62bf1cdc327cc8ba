/*
 * Stand-in for the FSUIPC client library (namespace FSUIPC), the program's link to the simulator. It
 * holds only what the program calls. Behind it sits an in-memory stand-in simulator (StandInSim): a
 * byte-addressed offset memory, a table of L:vars, a position record and the payload of the aircraft.
 *
 * FSUIPCConnection.Open connects to that simulator and IsOpen stays true until Close; the link calls
 * throw FSUIPCException while it is closed, and Open throws when it is already open. An Offset<T> is
 * registered in a named group at an address; setting its Value marks it for writing, and Process(group)
 * first writes the marked offsets of the groups into the memory, then reads every offset of them back,
 * so each offset is left with the last value written to its address. ValueChanged tells whether
 * the last Process of its group changed the offset's bytes. L:vars written with WriteLVar (or through
 * MSFSVariableServices) read back with ReadLVar; an L:var never written reads 0. SendControlToFS
 * needs the link open; the stand-in simulator has no controls to move. MoveAircraft sets the position
 * record that GetPositionSnapshot returns and writes latitude and longitude (degrees) at 0x6010/0x6018,
 * where the program reads them. The simulator's clock is this machine's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FSUIPC
{
    /// <summary>Raised by the link: a call while closed, an Open while open, a bad offset.</summary>
    public class FSUIPCException : Exception
    {
        public FSUIPCException(string message) : base(message) { }
    }

    /// <summary>Version of the FSUIPC server the link is connected to (here the stand-in's own).</summary>
    public class FSUIPCVersion
    {
        private readonly Version _version;
        internal FSUIPCVersion(Version version) { _version = version; }
        public override string ToString() => _version.ToString();
    }

    /// <summary>Counters of the link's work.</summary>
    public class ConnectionStatistics
    {
        /// <summary>Number of Process calls made on the open link.</summary>
        public int ProcessCount { get; internal set; }
    }

    /// <summary>The in-memory stand-in simulator behind the link.</summary>
    internal static class StandInSim
    {
        internal const int MemorySize = 0x10000;

        // Addresses at which the program reads these values of the aircraft (MainWindow and
        // FsuipcMgt): weights as pounds × 256, counts and capacity as plain ints, position in degrees.
        internal const int EmptyWeightAddr = 0x1330;
        internal const int MaxGrossWeightAddr = 0x1334;
        internal const int FuelCapacityAddr = 0x1240;
        internal const int PayloadStationCountAddr = 0x13FC;
        internal const int LatitudeAddr = 0x6010;
        internal const int LongitudeAddr = 0x6018;

        internal static readonly object Sync = new object();
        internal static readonly byte[] Memory = new byte[MemorySize];
        internal static readonly List<IOffset> Offsets = new List<IOffset>();
        internal static readonly Dictionary<string, double> LVars = new Dictionary<string, double>();
        internal static readonly Dictionary<FSFuelTanks, double> TankLbs = new Dictionary<FSFuelTanks, double>();
        internal static readonly List<double> StationLbs = new List<double>();
        internal static FsPositionSnapshot Position = new FsPositionSnapshot(FsAltitude.FromFeet(0), 0, 0, 0, 0);

        internal static int ReadInt(int addr) => BitConverter.ToInt32(Memory, addr);
        internal static void WriteDouble(int addr, double v) => Array.Copy(BitConverter.GetBytes(v), 0, Memory, addr, 8);
    }

    /// <summary>What the link needs of an offset of any value type to process its group.</summary>
    internal interface IOffset
    {
        string Group { get; }
        bool PendingWrite { get; }
        void Write();
        void Read();
        void NoteProcessed();
    }

    /// <summary>A value of type T at an address of the simulator's memory, in a named group.</summary>
    public class Offset<T> : IOffset
    {
        private readonly string _group;
        private readonly int _address;
        private readonly int _length;
        private bool _pendingWrite;
        private byte[] _lastBytes;
        private T _value;

        public Offset(string group, int address) : this(group, address, SizeOf()) { }

        public Offset(string group, int address, int length)
        {
            if (length <= 0 || address < 0 || address + length > StandInSim.MemorySize)
                throw new FSUIPCException($"Offset 0x{address:X} of length {length} lies outside the memory");
            _group = group;
            _address = address;
            _length = length;
            _lastBytes = new byte[length];
            Decode(_lastBytes);
            lock (StandInSim.Sync) StandInSim.Offsets.Add(this);
        }

        /// <summary>Setting it marks the offset to be written at the next Process of its group.</summary>
        public T Value
        {
            get => _value;
            set { _value = value; _pendingWrite = true; }
        }

        /// <summary>True when the last Process of this offset's group changed its bytes.</summary>
        public bool ValueChanged { get; private set; }

        string IOffset.Group => _group;
        bool IOffset.PendingWrite => _pendingWrite;

        void IOffset.Write()
        {
            Array.Copy(Encode(), 0, StandInSim.Memory, _address, _length);
            _pendingWrite = false;
        }

        void IOffset.Read()
        {
            var bytes = new byte[_length];
            Array.Copy(StandInSim.Memory, _address, bytes, 0, _length);
            Decode(bytes);
        }

        void IOffset.NoteProcessed()
        {
            var now = Encode();
            ValueChanged = !now.SequenceEqual(_lastBytes);
            _lastBytes = now;
        }

        private static int SizeOf()
        {
            var t = typeof(T);
            if (t == typeof(byte) || t == typeof(sbyte)) return 1;
            if (t == typeof(short) || t == typeof(ushort)) return 2;
            if (t == typeof(int) || t == typeof(float)) return 4;
            if (t == typeof(double)) return 8;
            throw new FSUIPCException($"Offset<{t.Name}> needs a length");
        }

        private byte[] Encode()
        {
            object v = _value;
            byte[] b;
            switch (v)
            {
                case byte x: b = new[] { x }; break;
                case sbyte x: b = new[] { unchecked((byte)x) }; break;
                case short x: b = BitConverter.GetBytes(x); break;
                case ushort x: b = BitConverter.GetBytes(x); break;
                case int x: b = BitConverter.GetBytes(x); break;
                case float x: b = BitConverter.GetBytes(x); break;
                case double x: b = BitConverter.GetBytes(x); break;
                case string x: b = Encoding.UTF8.GetBytes(x); break;
                case FsBitArray x: b = x.ToBytes(); break;
                case null: b = new byte[0]; break;
                default: throw new FSUIPCException($"Offset<{typeof(T).Name}> is not supported");
            }
            var bytes = new byte[_length];
            // A string keeps at least one terminating zero within the length.
            Array.Copy(b, bytes, Math.Min(b.Length, v is string ? _length - 1 : _length));
            return bytes;
        }

        private void Decode(byte[] bytes)
        {
            var t = typeof(T);
            object v;
            if (t == typeof(byte)) v = bytes[0];
            else if (t == typeof(sbyte)) v = unchecked((sbyte)bytes[0]);
            else if (t == typeof(short)) v = BitConverter.ToInt16(bytes, 0);
            else if (t == typeof(ushort)) v = BitConverter.ToUInt16(bytes, 0);
            else if (t == typeof(int)) v = BitConverter.ToInt32(bytes, 0);
            else if (t == typeof(float)) v = BitConverter.ToSingle(bytes, 0);
            else if (t == typeof(double)) v = BitConverter.ToDouble(bytes, 0);
            else if (t == typeof(string))
            {
                int end = Array.IndexOf(bytes, (byte)0);
                v = Encoding.UTF8.GetString(bytes, 0, end < 0 ? bytes.Length : end);
            }
            else if (t == typeof(FsBitArray)) v = new FsBitArray(bytes);
            else throw new FSUIPCException($"Offset<{t.Name}> is not supported");
            _value = (T)v;
        }
    }

    /// <summary>The bits of an offset, lowest bit of the first byte first.</summary>
    public class FsBitArray
    {
        private readonly byte[] _bytes;
        internal FsBitArray(byte[] bytes) { _bytes = (byte[])bytes.Clone(); }
        public bool this[int index] => (_bytes[index / 8] >> (index % 8) & 1) != 0;
        internal byte[] ToBytes() => (byte[])_bytes.Clone();
    }

    public static class FSUIPCConnection
    {
        private static readonly PayloadServices _payload = new PayloadServices();

        public static bool IsOpen { get; private set; }

        public static ConnectionStatistics Statistics { get; } = new ConnectionStatistics();

        /// <summary>Version of this client assembly.</summary>
        public static Version DLLVersion => typeof(FSUIPCConnection).Assembly.GetName().Version;

        /// <summary>The server is the stand-in simulator, which reports this assembly's version.</summary>
        public static FSUIPCVersion FSUIPCVersion => new FSUIPCVersion(DLLVersion);

        /// <summary>The stand-in is reached directly, never through a WideClient.</summary>
        public static bool IsConnectedToWideClient => false;

        public static string FlightSimVersionConnected => "FSUIPC stand-in (in memory)";

        public static DateTime UTCDateTime => DateTime.UtcNow;
        public static DateTime LocalDateTime => DateTime.Now;

        public static PayloadServices PayloadServices => _payload;

        public static void Open()
        {
            lock (StandInSim.Sync)
            {
                if (IsOpen) throw new FSUIPCException("FSUIPC connection is already open");
                IsOpen = true;
            }
        }

        public static void Close()
        {
            lock (StandInSim.Sync) IsOpen = false;
        }

        internal static void RequireOpen()
        {
            if (!IsOpen) throw new FSUIPCException("FSUIPC connection is not open");
        }

        public static void Process(string group) => Process(new[] { group });

        public static void Process(IEnumerable<string> groups)
        {
            lock (StandInSim.Sync)
            {
                RequireOpen();
                var names = new HashSet<string>(groups);
                var offsets = StandInSim.Offsets.Where(o => names.Contains(o.Group)).ToList();
                foreach (var o in offsets.Where(o => o.PendingWrite)) o.Write();
                foreach (var o in offsets)
                {
                    o.Read();
                    o.NoteProcessed();
                }
                Statistics.ProcessCount++;
            }
        }

        public static double ReadLVar(string name)
        {
            lock (StandInSim.Sync)
            {
                RequireOpen();
                return StandInSim.LVars.TryGetValue(name, out var v) ? v : 0;
            }
        }

        public static void WriteLVar(string name, double value)
        {
            RequireOpen();
            MSFSVariableServices.SetLVar(name, value);
        }

        public static void SendControlToFS(FsControl control, int parameter) => SendControlToFS((int)control, parameter);
        public static void SendControlToFS(PMDG_737_NGX_Control control, int parameter) => SendControlToFS((int)control, parameter);
        public static void SendControlToFS(PMDG_777X_Control control, int parameter) => SendControlToFS((int)control, parameter);

        public static void SendControlToFS(int control, int parameter)
        {
            lock (StandInSim.Sync)
            {
                RequireOpen();
            }
        }

        /// <summary>Disengages the autothrottle by sending AUTO_THROTTLE_OFF.</summary>
        public static void AutoThrottleDisengage() => SendControlToFS(FsControl.AUTO_THROTTLE_OFF, 0);

        /// <summary>
        /// Places the aircraft: the position record returned by GetPositionSnapshot, and latitude and
        /// longitude in the memory where the program reads them. The stand-in keeps no ground or pause
        /// state, so onGround and pause are not kept.
        /// </summary>
        public static void MoveAircraft(FsLatLonPoint location, bool onGround, FsAltitude altitude, double headingDegreesTrue,
            double pitchDegrees, double bankDegrees, double indicatedAirspeedKnots, bool pause)
        {
            lock (StandInSim.Sync)
            {
                RequireOpen();
                StandInSim.Position = new FsPositionSnapshot(altitude, headingDegreesTrue, indicatedAirspeedKnots, pitchDegrees, bankDegrees);
                StandInSim.WriteDouble(StandInSim.LatitudeAddr, location.Latitude.DecimalDegrees);
                StandInSim.WriteDouble(StandInSim.LongitudeAddr, location.Longitude.DecimalDegrees);
            }
        }

        public static FsPositionSnapshot GetPositionSnapshot()
        {
            lock (StandInSim.Sync)
            {
                RequireOpen();
                return StandInSim.Position;
            }
        }
    }
}
