/*
 * Stand-in for the simulator's managed SimConnect library (Microsoft.FlightSimulator.SimConnect), so the
 * runway builder can run without a simulator. It holds only what the builder uses. The facility world
 * comes from the text file named by the environment variable SIMCONNECT_FACILITY_FILE; with no such file
 * the constructor throws, as the real library does when no simulator runs.
 *
 * Data file: one record a line, "TYPE NAME=value NAME=value ...", '#' starts a comment. An unindented line
 * (AIRPORT, VOR) is a facility, found by its ICAO and REGION; the indented lines under it (RUNWAY, START)
 * are its members. A facility definition lists, between "OPEN X" and "CLOSE X", the fields of record type
 * X in the order of the struct registered for X; a field the record lacks is 0 or "". A request for a
 * facility the file lacks, or for one holding a value its struct field can't take (a damaged entry), is
 * answered with an exception message alone. The airport list comes in packets of AirportsPerListPacket.
 * Nothing here quits, so OnRecvQuit is never raised.
 *
 * Every answer is queued as a message, and the window handed to the constructor is posted the user
 * message for it; ReceiveMessage, called when that message arrives, raises the matching event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace Microsoft.FlightSimulator.SimConnect
{
    public enum SIMCONNECT_FACILITY_LIST_TYPE { AIRPORT }

    public enum SIMCONNECT_FACILITY_DATA_TYPE { AIRPORT, RUNWAY, START, VOR }

    public class SIMCONNECT_RECV_OPEN { }

    public class SIMCONNECT_RECV_QUIT { }

    public class SIMCONNECT_RECV_EXCEPTION
    {
        public uint dwException;
        public uint dwSendID;
        public uint dwIndex;
    }

    public class SIMCONNECT_DATA_FACILITY_AIRPORT
    {
        public string Ident;
        public string Region;
    }

    public class SIMCONNECT_RECV_AIRPORT_LIST
    {
        public uint dwRequestID;
        public uint dwArraySize;
        public uint dwEntryNumber;
        public uint dwOutOf;
        public object[] rgData;
    }

    public class SIMCONNECT_RECV_FACILITY_DATA
    {
        public uint UserRequestId;
        public uint Type;
        public object[] Data;
    }

    public class SIMCONNECT_RECV_FACILITY_DATA_END
    {
        public uint RequestId;
    }

    public delegate void SimConnectEventHandler<T>(SimConnect sender, T data);

    public class SimConnect : IDisposable
    {
        const string DataFileVariable = "SIMCONNECT_FACILITY_FILE";
        const int AirportsPerListPacket = 3;
        /// <summary>Exception codes: the request names a facility the world lacks, or one with a value that
        /// does not fit its struct field.</summary>
        const uint ExceptionNoSuchFacility = 1;
        const uint ExceptionDamagedRecord = 2;

        class Record
        {
            public string Type;
            public readonly Dictionary<string, string> Fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public readonly List<Record> Members = new List<Record>();
            public string Get(string name) => Fields.TryGetValue(name, out string v) ? v : "";
        }

        class Block
        {
            public string Type;
            public readonly List<string> Fields = new List<string>();
        }

        readonly IntPtr _hWnd;
        readonly uint _userMessage;
        readonly MethodInfo _monoPostMessage;
        readonly List<Record> _facilities = new List<Record>();
        readonly Dictionary<int, List<Block>> _definitions = new Dictionary<int, List<Block>>();
        readonly Dictionary<SIMCONNECT_FACILITY_DATA_TYPE, Type> _structs = new Dictionary<SIMCONNECT_FACILITY_DATA_TYPE, Type>();
        readonly Queue<Action> _messages = new Queue<Action>();
        uint _sendId;
        bool _disposed;

        public event SimConnectEventHandler<SIMCONNECT_RECV_OPEN> OnRecvOpen;
#pragma warning disable CS0067 // never raised: nothing here quits
        public event SimConnectEventHandler<SIMCONNECT_RECV_QUIT> OnRecvQuit;
#pragma warning restore CS0067
        public event SimConnectEventHandler<SIMCONNECT_RECV_EXCEPTION> OnRecvException;
        public event SimConnectEventHandler<SIMCONNECT_RECV_AIRPORT_LIST> OnRecvAirportList;
        public event SimConnectEventHandler<SIMCONNECT_RECV_FACILITY_DATA> OnRecvFacilityData;
        public event SimConnectEventHandler<SIMCONNECT_RECV_FACILITY_DATA_END> OnRecvFacilityDataEnd;

        public SimConnect(string szName, IntPtr hWnd, uint UserEventWin32, WaitHandle hEventHandle, uint ConfigIndex)
        {
            string path = Environment.GetEnvironmentVariable(DataFileVariable);
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                throw new InvalidOperationException("No simulator is running (" + DataFileVariable + " names no facility data file).");
            }

            foreach (string raw in File.ReadAllLines(path))
            {
                string[] words = raw.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                var record = new Record { Type = words[0].ToUpperInvariant() };
                foreach (string word in words.Skip(1))
                {
                    int eq = word.IndexOf('=');
                    record.Fields[word.Substring(0, eq)] = word.Substring(eq + 1);
                }
                if (char.IsWhiteSpace(raw[0]) && _facilities.Count > 0) _facilities[_facilities.Count - 1].Members.Add(record);
                else _facilities.Add(record);
            }

            _hWnd = hWnd;
            _userMessage = UserEventWin32;
            // Mono's Windows Forms keeps its own message queue, reached through its internal XplatUI.
            Type xplat = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("System.Windows.Forms.XplatUI")).FirstOrDefault(t => t != null);
            _monoPostMessage = xplat?.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(IntPtr), xplat.Assembly.GetType("System.Windows.Forms.Msg"), typeof(IntPtr), typeof(IntPtr) }, null);
            Post(() => OnRecvOpen?.Invoke(this, new SIMCONNECT_RECV_OPEN()));
        }

        public void AddToFacilityDefinition(Enum DefineID, string FieldName)
        {
            int id = Convert.ToInt32(DefineID);
            if (!_definitions.TryGetValue(id, out List<Block> blocks)) _definitions[id] = blocks = new List<Block>();
            // Blocks are not nested: a field belongs to the block opened last.
            string[] words = FieldName.Split(' ');
            if (words[0] == "OPEN") blocks.Add(new Block { Type = words[1] });
            else if (words[0] != "CLOSE") blocks[blocks.Count - 1].Fields.Add(FieldName);
        }

        public void RegisterFacilityDataDefineStruct<T>(SIMCONNECT_FACILITY_DATA_TYPE dwType)
        {
            _structs[dwType] = typeof(T);
        }

        public void RequestFacilitiesList(SIMCONNECT_FACILITY_LIST_TYPE type, Enum RequestID)
        {
            uint requestId = Convert.ToUInt32(RequestID);
            var all = _facilities.Where(f => f.Type == type.ToString()).ToList();
            int packets = Math.Max(1, (all.Count + AirportsPerListPacket - 1) / AirportsPerListPacket);
            for (int i = 0; i < packets; i++)
            {
                object[] items = all.Skip(i * AirportsPerListPacket).Take(AirportsPerListPacket)
                    .Select(f => (object)new SIMCONNECT_DATA_FACILITY_AIRPORT { Ident = f.Get("ICAO"), Region = f.Get("REGION") })
                    .ToArray();
                var packet = new SIMCONNECT_RECV_AIRPORT_LIST { dwRequestID = requestId, dwArraySize = (uint)items.Length, dwEntryNumber = (uint)i, dwOutOf = (uint)packets, rgData = items };
                Post(() => OnRecvAirportList?.Invoke(this, packet));
            }
        }

        /// <summary>
        /// Answers with the facility's record for the definition's first block, then its members for
        /// each further block in turn, then END; or with an exception alone when no facility fits or
        /// one of its records is damaged.
        /// </summary>
        public void RequestFacilityData(Enum DefineID, Enum RequestID, string ICAO, string Region)
        {
            uint sendId;
            lock (_messages) sendId = ++_sendId;
            uint requestId = Convert.ToUInt32(RequestID);
            List<Block> blocks = _definitions[Convert.ToInt32(DefineID)];

            Record facility = _facilities.FirstOrDefault(f => f.Type == blocks[0].Type
                && string.Equals(f.Get("ICAO"), ICAO?.Trim(), StringComparison.OrdinalIgnoreCase)
                && (string.IsNullOrWhiteSpace(Region) || string.Equals(f.Get("REGION"), Region.Trim(), StringComparison.OrdinalIgnoreCase)));
            uint error = facility == null ? ExceptionNoSuchFacility : 0;
            var answer = new List<SIMCONNECT_RECV_FACILITY_DATA>();
            try
            {
                if (facility != null)
                {
                    answer.Add(MakeRecord(requestId, blocks[0], facility));
                    foreach (Block block in blocks.Skip(1))
                    {
                        answer.AddRange(facility.Members.Where(m => m.Type == block.Type).Select(m => MakeRecord(requestId, block, m)));
                    }
                }
            }
            catch (FormatException)
            {
                error = ExceptionDamagedRecord;
            }
            if (error != 0)
            {
                var ex = new SIMCONNECT_RECV_EXCEPTION { dwException = error, dwSendID = sendId, dwIndex = 3 };
                Post(() => OnRecvException?.Invoke(this, ex));
                return;
            }

            foreach (SIMCONNECT_RECV_FACILITY_DATA data in answer)
            {
                Post(() => OnRecvFacilityData?.Invoke(this, data));
            }
            var end = new SIMCONNECT_RECV_FACILITY_DATA_END { RequestId = requestId };
            Post(() => OnRecvFacilityDataEnd?.Invoke(this, end));
        }

        /// <summary>
        /// Fills the struct registered for the block's type, field by field in declaration order, from
        /// the record's values for the names the block lists.
        /// </summary>
        SIMCONNECT_RECV_FACILITY_DATA MakeRecord(uint requestId, Block block, Record record)
        {
            var type = (SIMCONNECT_FACILITY_DATA_TYPE)Enum.Parse(typeof(SIMCONNECT_FACILITY_DATA_TYPE), block.Type);
            Type structType = _structs[type];
            object value = Activator.CreateInstance(structType);
            FieldInfo[] fields = structType.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).ToArray();
            for (int i = 0; i < fields.Length && i < block.Fields.Count; i++)
            {
                string text = record.Get(block.Fields[i]);
                fields[i].SetValue(value, fields[i].FieldType == typeof(string)
                    ? text
                    : Convert.ChangeType(text.Length == 0 ? "0" : text, fields[i].FieldType, CultureInfo.InvariantCulture));
            }
            return new SIMCONNECT_RECV_FACILITY_DATA { UserRequestId = requestId, Type = (uint)type, Data = new[] { value } };
        }

        /// <summary>
        /// Raises the events for every message queued so far, in order.
        /// </summary>
        public void ReceiveMessage()
        {
            while (true)
            {
                Action next;
                lock (_messages)
                {
                    if (_disposed || _messages.Count == 0) return;
                    next = _messages.Dequeue();
                }
                next();
            }
        }

        public void Dispose()
        {
            lock (_messages)
            {
                _disposed = true;
                _messages.Clear();
            }
        }

        void Post(Action message)
        {
            lock (_messages)
            {
                if (_disposed) return;
                _messages.Enqueue(message);
            }
            if (_monoPostMessage != null)
            {
                Type msg = _monoPostMessage.GetParameters()[1].ParameterType;
                _monoPostMessage.Invoke(null, new object[] { _hWnd, Enum.ToObject(msg, (int)_userMessage), IntPtr.Zero, IntPtr.Zero });
            }
            else
            {
                PostMessage(_hWnd, _userMessage, IntPtr.Zero, IntPtr.Zero);
            }
        }

        [DllImport("user32.dll")]
        static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
    }
}
