/*
 * Builds a runway CSV by driving a SimConnect session through a chain of callbacks. The chain runs
 * from an airport-list request, to one facility request per airport, to optional ILS frequency
 * lookups, to rows written to a temporary file. Two Windows Forms timers keep it moving. One sends
 * the next airport request after each facility END, spaced by the throttle interval. The other
 * recycles the session if the airport list stalls. All progress lives in shared fields: the queue,
 * the per-airport buffers, the pending flags and the build task. The temporary file replaces the
 * final output only when the queue drains without an abort.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.FlightSimulator.SimConnect;

namespace FSFO_MAKE_RUNWAY
{
  /// <summary>
  /// Callers must call Connect before BuildWorldAsync. ReceiveMessage must run whenever the window
  /// gets the SimConnect user message; otherwise no callback fires and the build task never
  /// completes.
  /// </summary>
  public sealed class MsfsFacilityDbBuilder : IDisposable
	{
		/// <summary>
		/// Ticks every _throttleMs on the UI thread and sends the next airport request only when
		/// _requestNextAirportPending is set, so airport requests are spaced at least one interval
		/// apart.
		/// </summary>
		private Timer _nextAirportTimer;
		/// <summary>
		/// Set by the facility END handler and by the exception handler; the timer tick clears it
		/// before acting, so each signal produces exactly one request.
		/// </summary>
		private bool _requestNextAirportPending;

		// Periodic SimConnect session re-creation during long builds.
		private const int RESTART_EVERY_N_AIRPORTS = 2000;
		/// <summary>
		/// Set after every RESTART_EVERY_N_AIRPORTS processed airports and consumed either on the
		/// next tick or at the top of RequestNextAirport, whichever runs first.
		/// </summary>
		private bool _restartPending;

		// Guard against a lost facility END so we don't stall forever on a request.
		private bool _awaitingAirportEnd;
		/// <summary>
		/// Stamped when each airport request is sent, alongside _awaitingAirportEnd.
		/// </summary>
		private DateTime _airportRequestUtc;
		private const int AIRPORT_END_TIMEOUT_MS = 8000;

		private SimConnect _sc;
		private bool _connected;
		private IntPtr _windowHandle;
		private int _wmUserSimConnect;

		// Invariant culture for locale-safe CSV output regardless of user machine locale.
		private static readonly CultureInfo CI = CultureInfo.InvariantCulture;

		/// <summary>
		/// Becomes true only in an OnRecvOpen handler and false on quit, on a list timeout or on a
		/// new session; list requests wait for it.
		/// </summary>
		private volatile bool _simOpen;

		// We can only request the airport list once opened
		private bool _pendingAirportListRequest;

		/// <summary>
		/// True from the moment the airport list is requested until its last packet arrives; the
		/// watchdog measures the timeout from _airportListRequestUtc while this is set.
		/// </summary>
		private bool _awaitingAirportList;
		private DateTime _airportListRequestUtc;
		private const int AIRPORT_LIST_TIMEOUT_MS = 15000;

		/// <summary>
		/// Checks once per second, so a stalled list is recycled between 15 and about 16 seconds
		/// after the request.
		/// </summary>
		private Timer _airportListWatchdog;

		/// <summary>
		/// Identifies one queued airport by the trimmed ident and region taken from the list
		/// packet; both are passed back unchanged in the facility request.
		/// </summary>
		private readonly struct AirportRef
		{
			public AirportRef(string ident, string region)
			{
				Ident = ident;
				Region = region;
			}

			public string Ident { get; }
			public string Region { get; }
		}

		/// <summary>
		/// Filled by every list packet and drained one entry per facility request; an empty queue
		/// at request time finishes the build.
		/// </summary>
		private readonly Queue<AirportRef> _airportQueue = new Queue<AirportRef>();

		/// <summary>
		/// The final path is only written by CommitTempToFinal; the temp path is cleared to null
		/// once it has been committed or deleted.
		/// </summary>
		private string _finalOutputPath;
		private string _tempOutputPath;
		/// <summary>
		/// Set only by AbortBuild; once set, FinishBuild deletes the temp file instead of
		/// committing it.
		/// </summary>
		private volatile bool _buildAborted;
		/// <summary>
		/// Completed exactly once: with true on commit, or with an exception on abort or commit
		/// failure; every completion site uses TrySet or checks IsCompleted first.
		/// </summary>
		private TaskCompletionSource<bool> _tcsBuild;
		private string _outputPath;
		private StreamWriter _writer;
		private int _totalAirports;
		private int _processedAirports;

		// Delay between requesting individual airports.
		private int _throttleMs = 75;

		/// <summary>
		/// Only one airport is in flight at a time, so these buffers hold the AIRPORT, RUNWAY and
		/// START records of the current request until its END arrives.
		/// </summary>
		private AirportRef _currentAirport;
		private AirportFacilityData? _airport;
		private readonly List<RunwayFacilityData> _runways = new List<RunwayFacilityData>(16);
		private readonly List<StartFacilityData> _starts = new List<StartFacilityData>(128);
		/// <summary>
		/// The ILS wait currently in progress, resolved by a VOR data packet, by a SimConnect
		/// exception, by the 1500 ms timeout or by Disconnect, each of which sets it to 0 except
		/// the data packet.
		/// </summary>
		private TaskCompletionSource<uint> _tcsIls;
		private string _pendingIlsKey;
		private uint _ilsRequestId = (uint)REQUESTS.IlsFacility;
		/// <summary>
		/// Keyed by "ICAO:REGION" and never cleared, so a frequency (including a 0 from a failed
		/// lookup) is reused for every later runway and every later build on this instance.
		/// </summary>
		private readonly Dictionary<string, uint> _ilsFreqHzCache = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase);
		private readonly bool _enableIlsLookup = true;
		private string _statePath;
		private string _skipPath;
		/// <summary>
		/// Keys have the form "IDENT|REGION"; airports whose key is present are dequeued without a
		/// request.
		/// </summary>
		private readonly HashSet<string> _skipAirports = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		private const char DELIM = ',';

		public event Action<string> Log;

		/// <summary>
		/// Idempotent while connected. The timers are created only on the first call and keep
		/// running across session recycles.
		/// </summary>
		public void Connect(IntPtr windowHandle, int wmUserSimConnect)
		{
			if (_connected)
			{
				return;
			}

			_windowHandle = windowHandle;
			_wmUserSimConnect = wmUserSimConnect;

			CreateSimConnect();
			_connected = true;

			// Start the asynchronous pump; this replaces synchronous message-loop blocking.
			if (_nextAirportTimer == null)
			{
				_nextAirportTimer = new Timer();
				_nextAirportTimer.Interval = _throttleMs;
				// Each tick does at most one thing: either recycle the session and re-arm the
				// pending flag for the next tick, or request one airport.
				_nextAirportTimer.Tick += (s, e) =>
				{
					if (!_requestNextAirportPending)
					{
						return;
					}

					_requestNextAirportPending = false;
					// Restores the normal interval on every tick in case it was changed elsewhere.
					if (_nextAirportTimer.Interval != _throttleMs)
					{
						_nextAirportTimer.Interval = _throttleMs;
					}

					if (_restartPending)
					{
						_restartPending = false;
						RestartSimConnect();
						_requestNextAirportPending = true;
						return;
					}

					RequestNextAirport();
				};
				_nextAirportTimer.Start();

				// Watchdog: if AIRPORTLIST never finishes,
				// recycle SimConnect rather than wiping state.
				if (_airportListWatchdog == null)
				{
					_airportListWatchdog = new Timer();
					_airportListWatchdog.Interval = 1000;
					_airportListWatchdog.Tick += (s, e) =>
					{
						if (!_awaitingAirportList)
						{
							return;
						}
						// Example: a list requested at time T with no final packet by T+15.2 s
						// makes the tick after that point recycle the session.
						if ((DateTime.UtcNow - _airportListRequestUtc).TotalMilliseconds > AIRPORT_LIST_TIMEOUT_MS)
						{
							Log?.Invoke($"Airport list TIMEOUT after {AIRPORT_LIST_TIMEOUT_MS}ms. Recycling SimConnect and retrying...");
							_awaitingAirportList = false;
							_simOpen = false; // force a fresh open state before re-requesting
							// Re-arming the pending request lets the new session's OnRecvOpen
							// handler issue the list request again; the queue is emptied because
							// the whole list is delivered again.
							_airportQueue.Clear();
							_pendingAirportListRequest = true;
							RestartSimConnect();
						}
					};
					_airportListWatchdog.Start();
				}
			}
		}

		/// <summary>
		/// Non-blocking pump.
		/// </summary>
		public void ReceiveMessage()
		{
			// Dispatches any queued SimConnect messages to the handlers registered on the current
			// session; it does nothing before Connect or after Disconnect.
			_sc?.ReceiveMessage();
		}

		/// <summary>
		/// Resets the queue and counters, opens a fresh temp writer and starts the list request
		/// (immediately if the session is open, else on OnRecvOpen). It returns a task that
		/// finishes only after the whole queue has been handled.
		/// </summary>
		public Task BuildWorldAsync(string outputCsvPath)
		{
			EnsureConnected();
			Directory.CreateDirectory(Path.GetDirectoryName(outputCsvPath) ?? ".");

			// Safer output path policy: never update the final output until the build completes successfully.
			_finalOutputPath = outputCsvPath;
			_outputPath = outputCsvPath; // keep compatibility with legacy references
			// Example: "C:\out\runways.csv" gives "C:\out\runways.csv.tmp-" followed by 32 hex
			// digits, in the same directory so the later Replace or Move stays on one volume.
			_tempOutputPath = MakeTempPath(outputCsvPath);

			// Keep these next to the final output so they live with the build artifacts.
			var dir = Path.GetDirectoryName(outputCsvPath) ?? ".";
			_statePath = Path.Combine(dir, "facility_builder.state");
			_skipPath = Path.Combine(dir, "facility_builder.skip");

			// Reloaded at each build so airports that failed in earlier runs are skipped again.
			LoadSkipList();
			_buildAborted = false;

			// Build to temp file; commit to final only on success.
			_writer?.Dispose();
			// FileMode.Create truncates any leftover temp file with the same name; FileShare.Read
			// lets other readers see partial output.
			_writer = new StreamWriter(new FileStream(_tempOutputPath, FileMode.Create, FileAccess.Write, FileShare.Read));
			Log?.Invoke($"Writing TEMP output: {_tempOutputPath}");

			_airportQueue.Clear();
			_totalAirports = 0;
			_processedAirports = 0;

			_tcsBuild = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
			// FinishBuild and AbortBuild stop the timers, so each build starts them again.
			_nextAirportTimer?.Start();
			_airportListWatchdog?.Start();

			// sanity log in case the wrong managed DLL is being used at runtime
			Log?.Invoke($"SimConnect managed assembly: { typeof(SimConnect).Assembly.FullName }");

			if (_simOpen)
			{
				RequestAirportList();
			}
			else
			{
				_pendingAirportListRequest = true;
				Log?.Invoke("Waiting for SimConnect OPEN before requesting airport list...");
			}

			return _tcsBuild.Task;
		}

		/// <summary>
		/// Disposes any earlier session and registers every handler on a new one before the
		/// facility definitions are added, so the OPEN message that arrives later finds its handler
		/// in place.
		/// </summary>
		private void CreateSimConnect()
		{
			_sc?.Dispose();

			_sc = new SimConnect(
				"RunwayDbBuilder",
				_windowHandle,
				(uint)_wmUserSimConnect,
				null,
				0
			);

			_sc.OnRecvOpen += (s, data) =>
			{
				_simOpen = true;
				Log?.Invoke("SimConnect: connected");
				if (_pendingAirportListRequest)
				{
					_pendingAirportListRequest = false;
					RequestAirportList();
				}
			};

			// A quit during a build discards the temp file and faults the build task; a quit
			// outside a build only logs.
			_sc.OnRecvQuit += (s, data) =>
			{
				_simOpen = false;
				if (_tcsBuild != null && !_tcsBuild.Task.IsCompleted)
				{
					AbortBuild(new InvalidOperationException("Sim quit during build."), "SimConnect: sim quit; build aborted (final output not updated).");
					return;
				}
				Log?.Invoke("SimConnect: sim quit");
			};

			_sc.OnRecvException += (s, e) =>
			{
				Log?.Invoke($"SimConnect EXCEPTION: {e.dwException} (SendID={e.dwSendID}, Index={e.dwIndex})");
				// Exceptions unblock whichever wait is active, either an ILS lookup or an airport
				// END, so the build never waits on a request that failed.
				HandleSimConnectException(e.dwException, e.dwSendID, e.dwIndex);
			};

			_sc.OnRecvAirportList += OnRecvAirportList;
			_sc.OnRecvFacilityData += OnRecvFacilityData;
			_sc.OnRecvFacilityDataEnd += OnRecvFacilityDataEnd;

			// Facility definitions belong to a session, so they are rebuilt for every new
			// SimConnect instance.
			BuildDefinitions();
		}

		/// <summary>
		/// Recreates the session with the same window handle and message id; the queue, buffers,
		/// writer and counters are left untouched so the build resumes from the next queued
		/// airport.
		/// </summary>
		private void RestartSimConnect()
		{
			try
			{
				Log?.Invoke("Recycling SimConnect session...");
				// Don't stop the timer itself here so a new SimConnect session can continue the async flow.
				try
				{
					_sc?.Dispose();
				}
				catch
				{
					// Ignore shutdown noise while the sim socket is already dead.
				}

				_sc = null;
				_connected = false;

				// Between the dispose above and a successful construction here, _sc is null and
				// _connected is false.
				_sc = new SimConnect(
					"RunwayDbBuilder",
					_windowHandle,
					(uint)_wmUserSimConnect,
					null,
					0
				);

				_sc.OnRecvOpen += (s, data) =>
				{
					_simOpen = true;
					Log?.Invoke("SimConnect: reconnected");
					if (_pendingAirportListRequest)
					{
						_pendingAirportListRequest = false;
						RequestAirportList();
					}
				};

				_sc.OnRecvQuit += (s, data) =>
				{
					_simOpen = false;
					if (_tcsBuild != null && !_tcsBuild.Task.IsCompleted)
					{
						AbortBuild(new InvalidOperationException("Sim quit during build."), "SimConnect: sim quit; build aborted (final output not updated).");
						return;
					}
					Log?.Invoke("SimConnect: sim quit");
				};

				_sc.OnRecvException += (s, e) =>
				{
					Log?.Invoke($"SimConnect EXCEPTION: {e.dwException} (SendID={e.dwSendID}, Index={e.dwIndex})");
					HandleSimConnectException(e.dwException, e.dwSendID, e.dwIndex);
				};

				_sc.OnRecvAirportList += OnRecvAirportList;
				_sc.OnRecvFacilityData += OnRecvFacilityData;
				_sc.OnRecvFacilityDataEnd += OnRecvFacilityDataEnd;

				BuildDefinitions();
				_connected = true;
				Log?.Invoke("SimConnect session recycled successfully.");
			}
			catch (Exception ex)
			{
				// Any failure while creating the new session ends the build, because no further
				// messages could arrive.
				Log?.Invoke($"ERROR recycling SimConnect: { ex.Message }");
				AbortBuild(ex, $"ERROR recycling SimConnect: {ex.Message} (build aborted; final output not updated)");
			}
		}

		/// <summary>
		/// Stops both timers and clears every pending flag before disposing the session, so no tick
		/// can send a request on a disposed instance.
		/// </summary>
		public void Disconnect()
		{
			try { _nextAirportTimer?.Stop(); } catch { }
			try { _airportListWatchdog?.Stop(); } catch { }
			_requestNextAirportPending = false;
			_awaitingAirportEnd = false;
			_restartPending = false;

			// Cancel any in-flight ILS lookup so it can't complete later and cause stale re-entry work.
			try { _tcsIls?.TrySetResult(0u); } catch { }
			// Resolving the ILS wait with 0 lets an awaiting airport writer finish instead of
			// hanging.
			_tcsIls = null;
			_pendingIlsKey = null;

			// If Disconnect is called mid-build (e.g., app shutdown), discard temp rows.
			if (_tcsBuild != null && !_tcsBuild.Task.IsCompleted)
			{
				// Mid-build disconnects fault the build task and delete the temp file; the final
				// output keeps its previous content.
				AbortBuild(new OperationCanceledException("Disconnected / window closed."), "Build interrupted; discarding temp output.");
			}
			try { _sc?.Dispose(); } catch { }
			_sc = null;
			_connected = false;
			Log?.Invoke("SimConnect: disconnected");
		}

		private void RequestAirportList()
		{
			if (_sc == null) return;
			// The watchdog timestamp is taken before the request is sent, so the 15-second limit
			// covers the whole delivery of the list.
			_awaitingAirportList = true;
			_airportListRequestUtc = DateTime.UtcNow;
			Log?.Invoke("Requesting airport list...");
			_sc.RequestFacilitiesList(SIMCONNECT_FACILITY_LIST_TYPE.AIRPORT, REQUESTS.AirportList);
		}

		private static float Wrap180(float deg)
		{
			// Maps any angle into [-180, 180). Example: 190 gives 370 % 360 = 10, then 10 - 180 =
			// -170; -190 gives -10, raised to 350, then 170.
			deg = (deg + 180f) % 360f;
			if (deg < 0f) deg += 360f;
			return deg - 180f;
		}

		// Derives magnetic variation from the runway number (e.g., 22 -> 220 deg) and the true heading.
		private static float EstimateMagVarFromRunwayNumber(int runwayNumber, float headingTrueDeg)
		{
			if (runwayNumber <= 0)
			{
				return 0f;
			}
			// The runway number sets the whole tens of the magnetic heading and the true heading's
			// fractional part is carried over. Example: runway 22 with true 231.4 gives an
			// estimate of 220.4 and a variation of Wrap180(231.4 - 220.4) = 11. Runway 36 with
			// true 5.2 gives 360.2, normalised to 0.2, and a variation of 5.0.
			float fraction = headingTrueDeg - (float)Math.Floor(headingTrueDeg);
			float headingMagEstimate = Normalize360(runwayNumber * 10f + fraction);
			return Wrap180(headingTrueDeg - headingMagEstimate);
		}

		private bool IsValidRow(double thrLat, double thrLon, int thrAltFt, float headingMag, int lengthFt, int widthFt, string ilsFreqMHzOrZero, float magVarDeg)
		{
			// A threshold within 0.0001 degrees of (0, 0) is rejected; WriteOneEnd uses exactly
			// (0, 0) when an end has no START record, so such ends never produce a row.
			if (Math.Abs(thrLat) < 0.0001 && Math.Abs(thrLon) < 0.0001) return false;
			if (thrLat < -90.0 || thrLat > 90.0) return false;
			if (thrLon < -180.0 || thrLon > 180.0) return false;
			if (lengthFt < 200 || lengthFt > 20000) return false;
			if (widthFt < 10 || widthFt > 500) return false;
			if (thrAltFt < -1000 || thrAltFt > 20000) return false;
			if (headingMag < 0f || headingMag >= 360f) return false;
			if (magVarDeg < -60f || magVarDeg > 60f) return false;

			// An empty value or "0" means no ILS; any other value must parse with the invariant
			// culture and lie within 108.1 to 111.95 MHz inclusive.
			if (!string.IsNullOrWhiteSpace(ilsFreqMHzOrZero) && ilsFreqMHzOrZero != "0")
			{
				if (!double.TryParse(ilsFreqMHzOrZero, NumberStyles.Float, CI, out double mhz))
				{
					return false;
				}
				if (mhz < 108.1 || mhz > 111.95)
				{
					return false;
				}
			}
			return true;
		}

		private void OnRecvAirportList(SimConnect sender, SIMCONNECT_RECV_AIRPORT_LIST data)
		{
			// only handle airport list packets
			if (data.dwRequestID != (uint)REQUESTS.AirportList)
			{
				return;
			}
			// The list arrives in several packets; dwEntryNumber is zero-based, so the log shows
			// 1/3, 2/3, 3/3.
			Log?.Invoke($"AirportList pkt {data.dwEntryNumber + 1}/{data.dwOutOf}  arraySize={data.dwArraySize}");
			var arr = data.rgData as Array;
			if (arr == null)
			{
				Log?.Invoke("AirportList rgData is NULL. This strongly suggests a SimConnect managed DLL mismatch (MSFS2024 ICAO/ident struct size changes).");
			}
			else
			{
				for (int i = 0; i < (int)data.dwArraySize; i++)
				{
					var item = arr.GetValue(i);
					// Member names are tried in order, so this works whether the managed assembly
					// exposes the ident as a property or a field under any of these spellings.
					string ident = GetString(item, "ident", "Ident", "ICAO", "Icao") ?? "";
					string region = GetString(item, "region", "Region", "REGION") ?? "";

					if (!string.IsNullOrWhiteSpace(ident))
					{
						_airportQueue.Enqueue(new AirportRef(ident.Trim(), region.Trim()));
					}
				}
			}
			// Example: with dwOutOf 3, packets 0 and 1 only queue airports and packet 2 ends the
			// wait. With dwOutOf 0 the list counts as complete at once, and with an empty queue
			// the build then finishes straight away.
			if (data.dwOutOf == 0 || data.dwEntryNumber >= (data.dwOutOf - 1))
			{
				_awaitingAirportList = false;
				_totalAirports = _airportQueue.Count;
				Log?.Invoke($"Airport list complete: {_totalAirports:n0} airports queued.");
				// The first airport is requested directly here; every later one goes through the
				// timer after its END.
				RequestNextAirport();
			}
		}

		public event Action<int, int, int> ProgressChanged;
		private void RaiseProgress()
		{
			// Example: 1 of 3 processed gives 33.33, rounded to 33; a total of 0 reports 0 percent
			// instead of dividing by zero.
			int total = _totalAirports;
			int processed = _processedAirports;
			int pct = 0;
			if (total > 0)
				pct = (int)Math.Round((processed * 100.0) / total, MidpointRounding.AwayFromZero);
			if (pct < 0) pct = 0;
			if (pct > 100) pct = 100;
			ProgressChanged?.Invoke(processed, total, pct);
		}

		/// <summary>
		/// Sends exactly one facility request per call and returns. It calls FinishBuild only when
		/// the queue runs out, so the build ends on the tick after the last airport's END.
		/// </summary>
		private void RequestNextAirport()
		{
			// Recycle the SimConnect session first if one is due.
			if (_restartPending)
			{
				_restartPending = false;
				RestartSimConnect();
			}

			while (_airportQueue.Count > 0)
			{
				var ap = _airportQueue.Dequeue();
				// Skipped airports are neither requested nor counted in _processedAirports.
				if (_skipAirports.Contains(AirportKey(ap)))
				{
					continue;
				}

				_currentAirport = ap;
				// Buffers are cleared before the request so records from the previous airport
				// can't mix into this one.
				ResetCurrentAirportBuffers();

				Log?.Invoke($"REQUEST AIRPORT: {ap.Ident}/{ap.Region}   ({_processedAirports:n0}/{_totalAirports:n0})");
				// Overwrites the state file with the key of the airport about to be requested;
				// write errors are ignored.
				SaveProgress(ap);

				_awaitingAirportEnd = true;
				_airportRequestUtc = DateTime.UtcNow;
				_sc.RequestFacilityData(
					DEFINITIONS.AirportRunwayStart,
					REQUESTS.AirportFacility,
					ap.Ident,
					ap.Region);

				{
					RaiseProgress();
					// The counter only changes after an END, so the same multiple of 250 may be
					// logged again if skipped airports come in between.
					if ((_processedAirports % 250) == 0)
					{
						Log?.Invoke($"Requesting facility data... processed {_processedAirports:n0}/{_totalAirports:n0}");
					}
				}
				return;
			}

			FinishBuild();
		}

		/// <summary>
		/// One facility request delivers the airport, each runway and each start as separate
		/// messages told apart by Type. They are buffered here and only written once the END
		/// arrives. Messages with an empty payload are ignored.
		/// </summary>
		private void OnRecvFacilityData(SimConnect sender, SIMCONNECT_RECV_FACILITY_DATA data)
		{
			var arr = data.Data as Array;
			if (arr == null || arr.Length == 0)
			{
				return;
			}

			// UserRequestId==1 is the main airport streaming request with AIRPORT/RUNWAY/START in one definition.
			// The current ILS lookup's own request id marks its reply (VOR data).

			if (data.UserRequestId == (uint)REQUESTS.AirportFacility)
			{
				switch ((SIMCONNECT_FACILITY_DATA_TYPE)data.Type)
				{
					case SIMCONNECT_FACILITY_DATA_TYPE.AIRPORT:
						// A later AIRPORT record for the same request replaces the earlier one.
						_airport = (AirportFacilityData)arr.GetValue(0);
						break;
					case SIMCONNECT_FACILITY_DATA_TYPE.RUNWAY:
						_runways.Add((RunwayFacilityData)arr.GetValue(0));
						break;
					case SIMCONNECT_FACILITY_DATA_TYPE.START:
						_starts.Add((StartFacilityData)arr.GetValue(0));
						break;
				}
				return;
			}

			// Only VOR-typed records answer an ILS lookup; the frequency is cached under the key
			// that was pending when the request went out.
			if (data.UserRequestId == _ilsRequestId && data.Type == (uint)SIMCONNECT_FACILITY_DATA_TYPE.VOR)
			{
				var ils = (IlsNavaidData)arr.GetValue(0);
				if (!string.IsNullOrWhiteSpace(_pendingIlsKey))
				{
					_ilsFreqHzCache[_pendingIlsKey] = ils.FREQUENCY;
				}

				_tcsIls?.TrySetResult(ils.FREQUENCY);
				return;
			}
		}

		/// <summary>
		/// Handles only the END of an airport request. It writes the buffered rows, which may await
		/// ILS lookups, counts the airport and arms the timer for the next request. Write failures
		/// add the airport to the skip list rather than stopping the build.
		/// </summary>
		private async void OnRecvFacilityDataEnd(SimConnect sender, SIMCONNECT_RECV_FACILITY_DATA_END data)
		{
			if (data.RequestId != (uint)REQUESTS.AirportFacility)
			{
				return;
			}

			_awaitingAirportEnd = false;

			try
			{
				await WriteRunwayRowsForCurrentAirportAsync();
				_processedAirports++;

				{
					RaiseProgress();
				}

				// Example: with RESTART_EVERY_N_AIRPORTS at 2000, the session is recycled before
				// the requests that follow the 2000th, 4000th and later processed airports.
				if (_processedAirports > 0 && (_processedAirports % RESTART_EVERY_N_AIRPORTS) == 0)
				{
					// Recycle the SimConnect session before the next request.
					_restartPending = true;
				}
			}
			catch (Exception ex)
			{
				// A failed airport is not counted as processed, but the build still moves on.
				Log?.Invoke($"ERROR writing airport {_currentAirport.Ident}/{_currentAirport.Region}: {ex.Message}");
				AddToSkipList(_currentAirport);
			}

			// Set on both the success and the failure path, so every END leads to exactly one
			// further request.
			_requestNextAirportPending = true;
		}

		private static int MakeRwyCode(int runwayNumber, int runwayDesignator)
		{
			// Only designators 1 to 4 add a digit; any other value adds 0, so runway 22 with no
			// designator gives 220.
			int des = runwayDesignator switch
			{
				1 => 1, // L
				2 => 2, // R
				3 => 3, // C
				4 => 4, // W
				_ => 0
			};
			// Example: runway 8 with designator 1 gives 81; runway 36 with designator 2 gives 362.
			return (runwayNumber * 10) + des; // e.g. "08L" => 81
		}

		private static float Normalize360(float deg)
		{
			// Example: -30 gives -30 from %, then 330; 725 gives 5.
			deg %= 360f;
			if (deg < 0) deg += 360f;
			return deg;
		}

		/// <summary>
		/// Example: 3000 m is 9842.52 ft, rounded to 9843.
		/// </summary>
		private static int MetersToFeetInt(double meters)
			=> (int)Math.Round(meters * 3.280839895, MidpointRounding.AwayFromZero);

		/// <summary>
		/// Drops trailing zeros, so 51.5 is written as "51.5" and 12 as "12", always with a dot as
		/// the decimal separator.
		/// </summary>
		private static string F6(double v) => v.ToString("0.######", CI);
		private static string F3(float v) => v.ToString("0.###", CI);
		private static string F2(float v) => v.ToString("0.##", CI);

		/// <summary>
		/// Estimates how far the threshold sits inward from the runway end as half the length minus
		/// the centre-to-threshold distance. Example: 10000 ft long with the threshold 4000 ft from
		/// the centre gives 5000 - 4000 = 1000 ft. A threshold farther than half the length gives
		/// 0.
		/// </summary>
		private static int ComputeThresholdOffsetFt(double centreLat, double centreLon, double thrLat, double thrLon, int lengthFt)
		{
			if (lengthFt <= 0) return 0;
			double d = HaversineMeters(centreLat, centreLon, thrLat, thrLon) * 3.280839895; // meters → feet
			double offset = (lengthFt / 2.0) - d;
			if (offset < 0) offset = 0;
			return (int)Math.Round(offset, MidpointRounding.AwayFromZero);
		}

		private static double HaversineMeters(double lat1, double lon1, double lat2, double lon2)
		{
			// Great-circle distance on a sphere of radius 6,371,000 m, precise enough for
			// distances along a runway.
			double dLat = DegToRad(lat2 - lat1);
			double dLon = DegToRad(lon2 - lon1);
			double a =
				Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
				Math.Cos(DegToRad(lat1)) * Math.Cos(DegToRad(lat2)) *
				Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
			double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
			const double R = 6371000.0; // meters
			return R * c;
		}

		private static double DegToRad(double deg) => deg * (Math.PI / 180.0);
		private static double RadToDeg(double rad) => rad * (180.0 / Math.PI);

		/// <summary>
		/// Initial great-circle bearing from point 1 to point 2, brought from [-180, 180] into [0,
		/// 360). Example: due west gives -90, written as 270.
		/// </summary>
		private static float InitialBearingDeg(double lat1Deg, double lon1Deg, double lat2Deg, double lon2Deg)
		{
			double lat1 = DegToRad(lat1Deg);
			double lat2 = DegToRad(lat2Deg);
			double dLon = DegToRad(lon2Deg - lon1Deg);
			double y = Math.Sin(dLon) * Math.Cos(lat2);
			double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);
			double brng = RadToDeg(Math.Atan2(y, x));
			return (float)((brng + 360.0) % 360.0);
		}

		/// <summary>
		/// Writes one row with no header and no quoting, in this column order: ident, runway code,
		/// threshold lat/lon, threshold altitude ft, heading, length ft, ILS MHz or 0, width ft,
		/// variation, centre lat/lon, threshold offset ft. Callers pass the magnetic heading
		/// through headingTrueDeg.
		/// </summary>
		private void WriteRunwayRow(
			StreamWriter w,
			string icao,
			int runwayNumber,
			int runwayDesignator,
			double thrLat,
			double thrLon,
			int thrAltFt,
			float headingTrueDeg,
			float magVarDeg,
			int lengthFt,
			string ilsFreqMHzOrZero,
			int widthFt,
			double centreLat,
			double centreLon,
			int thresholdOffsetFt)
		{
			int rwyCode = MakeRwyCode(runwayNumber, runwayDesignator);
			w.Write(icao);
			w.Write(DELIM);
			w.Write(rwyCode.ToString(CI));
			w.Write(DELIM);
			w.Write(F6(thrLat));
			w.Write(DELIM);
			w.Write(F6(thrLon));
			w.Write(DELIM);
			w.Write(thrAltFt.ToString(CI));
			w.Write(DELIM);
			w.Write(F3(headingTrueDeg));
			w.Write(DELIM);
			w.Write(lengthFt.ToString(CI));
			w.Write(DELIM);
			// A blank frequency is written as 0 so the column is never empty.
			if (string.IsNullOrWhiteSpace(ilsFreqMHzOrZero)) ilsFreqMHzOrZero = "0";
			w.Write(ilsFreqMHzOrZero);
			w.Write(DELIM);
			w.Write(widthFt.ToString(CI));
			w.Write(DELIM);
			w.Write(F2(magVarDeg));
			w.Write(DELIM);
			w.Write(F6(centreLat));
			w.Write(DELIM);
			w.Write(F6(centreLon));
			w.Write(DELIM);
			w.Write(thresholdOffsetFt.ToString(CI));
			w.WriteLine();
		}

		// Writes both ends of runways for current airport. Returns number of rows written.
		private async Task<int> WriteRunwayRowsForCurrentAirportAsync()
		{
			// Airports with no writer, no AIRPORT record or no runways return 0 rows and are still
			// counted as processed by the caller.
			if (_writer is null)
			{
				return 0;
			}
			if (_airport is null)
			{
				return 0;
			}
			if (_runways.Count == 0)
			{
				return 0;
			}

			// The airport-level variation applies to every runway; WriteOneEnd may still replace
			// it per end.
			AirportFacilityData ap = _airport.Value;
			float magVar = ap.MAGVAR;

			// Build simple lookup by (number + designator) of the start entries
			var starts = new Dictionary<string, StartFacilityData>(StringComparer.OrdinalIgnoreCase);
			// Only start entries with TYPE 1 are indexed, by "number:designator"; if two share a
			// key, the later one wins.
			for (int i = 0; i < _starts.Count; i++)
			{
				StartFacilityData s = _starts[i];
				if (s.TYPE != 1)
				{
					continue;
				}
				string key = EndKey(s.NUMBER, s.DESIGNATOR);
				starts[key] = s;
			}

			// Optional ILS lookup
			if (_enableIlsLookup)
			{
				// All ILS lookups finish before any row is written, so the write loop below only
				// reads the cache and never waits.
				for (int i = 0; i < _runways.Count; i++)
				{
					RunwayFacilityData rw = _runways[i];
					if (!string.IsNullOrWhiteSpace(rw.PRIMARY_ILS_ICAO))
					{
						await RequestIlsFreqHzAsync(rw.PRIMARY_ILS_ICAO, rw.PRIMARY_ILS_REGION);
					}
					if (!string.IsNullOrWhiteSpace(rw.SECONDARY_ILS_ICAO))
					{
						await RequestIlsFreqHzAsync(rw.SECONDARY_ILS_ICAO, rw.SECONDARY_ILS_REGION);
					}
				}
			}

			int rowsWritten = 0;
			for (int i = 0; i < _runways.Count; i++)
			{
				RunwayFacilityData rw = _runways[i];

				double centreLat = rw.LATITUDE;
				double centreLon = rw.LONGITUDE;
				int lengthFt = MetersToFeetInt(rw.LENGTH);
				int widthFt = MetersToFeetInt(rw.WIDTH);

				string prim = EndKey(rw.PRIMARY_NUMBER, rw.PRIMARY_DESIGNATOR);
				string sec = EndKey(rw.SECONDARY_NUMBER, rw.SECONDARY_DESIGNATOR);

				bool hasPrim = starts.TryGetValue(prim, out StartFacilityData primStart);
				bool hasSec = starts.TryGetValue(sec, out StartFacilityData secStart);

				// Without both thresholds, the stored heading and its reciprocal are used.
				// Example: HEADING 350 gives a secondary heading of Normalize360(530) = 170.
				float primHeadingTrue = rw.HEADING;
				float secHeadingTrue = Normalize360(rw.HEADING + 180f);

				// When both thresholds are known, use the bearing between them as the heading
				if (hasPrim && hasSec)
				{
					// Each end gets the bearing toward the opposite threshold, which makes the two
					// headings consistent with the thresholds written in the row.
					primHeadingTrue = InitialBearingDeg(primStart.LATITUDE, primStart.LONGITUDE, secStart.LATITUDE, secStart.LONGITUDE);
					secHeadingTrue = InitialBearingDeg(secStart.LATITUDE, secStart.LONGITUDE, primStart.LATITUDE, primStart.LONGITUDE);
				}

				// ILS freq lookup is optional and can be overridden if available.
				string primIlsFreqMHzOrZero = "0";
				if (_enableIlsLookup && !string.IsNullOrWhiteSpace(rw.PRIMARY_ILS_ICAO))
				{
					string ilsKey = IlsKey(rw.PRIMARY_ILS_ICAO, rw.PRIMARY_ILS_REGION);
					// A cached 0 Hz, from a timeout, an exception or a missing overload, leaves
					// the end without an ILS value.
					if (_ilsFreqHzCache.TryGetValue(ilsKey, out uint primFreqHz) && primFreqHz != 0)
					{
						primIlsFreqMHzOrZero = HzToMHzString(primFreqHz);
					}
				}

				string secIlsFreqMHzOrZero = "0";
				if (_enableIlsLookup && !string.IsNullOrWhiteSpace(rw.SECONDARY_ILS_ICAO))
				{
					string ilsKey = IlsKey(rw.SECONDARY_ILS_ICAO, rw.SECONDARY_ILS_REGION);
					if (_ilsFreqHzCache.TryGetValue(ilsKey, out uint secFreqHz) && secFreqHz != 0)
					{
						secIlsFreqMHzOrZero = HzToMHzString(secFreqHz);
					}
				}

				// Primary end row
				rowsWritten += WriteOneEnd(
					icao: ap.ICAO,
					number: rw.PRIMARY_NUMBER,
					designator: rw.PRIMARY_DESIGNATOR,
					starts: starts,
					headingTrueDeg: primHeadingTrue,
					magVarDeg: magVar,
					lengthFt: lengthFt,
					widthFt: widthFt,
					centreLat: centreLat,
					centreLon: centreLon,
					ilsFreqMHzOrZero: primIlsFreqMHzOrZero
				);

				// Secondary end row
				rowsWritten += WriteOneEnd(
					icao: ap.ICAO,
					number: rw.SECONDARY_NUMBER,
					designator: rw.SECONDARY_DESIGNATOR,
					starts: starts,
					headingTrueDeg: secHeadingTrue,
					magVarDeg: magVar,
					lengthFt: lengthFt,
					widthFt: widthFt,
					centreLat: centreLat,
					centreLon: centreLon,
					ilsFreqMHzOrZero: secIlsFreqMHzOrZero
				);
			}

			// Flushing after each airport puts its rows on disk before the next request is sent.
			_writer.Flush();
			return rowsWritten;
		}

		private int WriteOneEnd(
			string icao,
			int number,
			int designator,
			Dictionary<string, StartFacilityData> starts,
			float headingTrueDeg,
			float magVarDeg,
			int lengthFt,
			int widthFt,
			double centreLat,
			double centreLon,
			string ilsFreqMHzOrZero)
		{
			string key = EndKey(number, designator);
			bool hasStart = starts.TryGetValue(key, out StartFacilityData st);

			// With no matching start, the threshold defaults to (0, 0) at 0 ft and the offset
			// stays 0; IsValidRow then drops the row.
			double thrLat = hasStart ? st.LATITUDE : 0.0;
			double thrLon = hasStart ? st.LONGITUDE : 0.0;
			int thrAltFt = hasStart ? MetersToFeetInt(st.ALTITUDE) : 0;
			int thresholdOffsetFt = 0;

			if (hasStart)
			{
				thresholdOffsetFt = ComputeThresholdOffsetFt(centreLat, centreLon, thrLat, thrLon, lengthFt);
			}

			// If MAGVAR looks broken, derive a usable value from runway number (e.g., 22 -> 220 deg).
			if (magVarDeg < -40f || magVarDeg > 40f || Math.Abs(magVarDeg) < 0.01f)
			{
				// Variation outside +/-40 degrees, or within 0.01 of zero, is replaced by the
				// runway-number estimate, which still has to pass the +/-60 limit in IsValidRow.
				magVarDeg = EstimateMagVarFromRunwayNumber(number, headingTrueDeg);
			}

			// The CSV stores the magnetic heading.
			float headingMagDeg = Normalize360(headingTrueDeg - magVarDeg);

			// Example: true heading 231.4 with variation 11 gives a magnetic heading of 220.4,
			// which is the value checked and written.
			if (!IsValidRow(thrLat, thrLon, thrAltFt, headingMagDeg, lengthFt, widthFt, ilsFreqMHzOrZero, magVarDeg))
			{
				Log?.Invoke($"Skipping bad row: {icao} rwy {number}/{designator} lat/lon={thrLat},{thrLon} alt={thrAltFt} hdg={headingMagDeg} len={lengthFt} ils={ilsFreqMHzOrZero} magvar={magVarDeg}");
				return 0;
			}

			// Write the row
			WriteRunwayRow(
				_writer,
				icao: icao,
				runwayNumber: number,
				runwayDesignator: designator,
				thrLat: thrLat,
				thrLon: thrLon,
				thrAltFt: thrAltFt,
				headingTrueDeg: headingMagDeg,
				magVarDeg: magVarDeg,
				lengthFt: lengthFt,
				ilsFreqMHzOrZero: ilsFreqMHzOrZero,
				widthFt: widthFt,
				centreLat: centreLat,
				centreLon: centreLon,
				thresholdOffsetFt: thresholdOffsetFt
			);
			return 1;
		}

		/// <summary>
		/// Runs once the queue is empty. It stops the pump, then commits the temp file or, after an
		/// abort, deletes it, and completes the build task to match. A commit failure deletes the
		/// temp file and faults the task.
		/// </summary>
		private void FinishBuild()
		{
			try
			{
				_nextAirportTimer?.Stop();
				_requestNextAirportPending = false;
				_awaitingAirportEnd = false;

				if (_buildAborted)
				{
					CleanupTempFile();
					Log?.Invoke($"Build aborted; final output NOT updated.");
					_tcsBuild?.TrySetException(new OperationCanceledException("Build aborted."));
					return;
				}

				// Commit happens before the success result is set, so an awaiting caller always
				// finds the final file in place.
				CommitTempToFinal();
				Log?.Invoke($"Build finished. Airports processed: {_processedAirports:n0}. Output: {_finalOutputPath}");
				_tcsBuild?.TrySetResult(true);
			}
			catch (Exception ex)
			{
				CleanupTempFile();
				_tcsBuild?.TrySetException(ex);
			}
		}

		/// <summary>
		/// Called right before each airport request.
		/// </summary>
		private void ResetCurrentAirportBuffers()
		{
			_airport = null;
			_runways.Clear();
			_starts.Clear();
		}

		/// <summary>
		/// Aborts any unfinished build first, so its task faults instead of never completing, then
		/// deletes the temp file and closes the session.
		/// </summary>
		public void Dispose()
		{
			try { _nextAirportTimer?.Stop(); } catch { }
			try { _airportListWatchdog?.Stop(); } catch { }
			if (_tcsBuild != null && !_tcsBuild.Task.IsCompleted)
			{
				AbortBuild(new OperationCanceledException("Disposed."), "Builder disposed; discarding temp output.");
			}
			CleanupTempFile();
			try { _sc?.Dispose(); } catch { }
			_sc = null;
			_connected = false;
		}

		private void EnsureConnected()
		{
			// Also fails after a recycle failure, because that leaves _sc null.
			if (!_connected || _sc == null)
			{
				throw new InvalidOperationException("Call Connect() first.");
			}
		}

		private void BuildDefinitions()
		{
			// Within each OPEN/CLOSE block, the field order must match the field order of the
			// matching sequential struct, because each record is marshalled into that struct in
			// this order.
			SimConnect sc = _sc;

			// Definition A = Streaming Airport/Runway/Start keynames
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "OPEN AIRPORT");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "ICAO");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "MAGVAR");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "CLOSE AIRPORT");

			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "OPEN RUNWAY");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "LATITUDE");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "LONGITUDE");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "ALTITUDE");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "HEADING");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "LENGTH");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "WIDTH");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "PRIMARY_NUMBER");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "PRIMARY_DESIGNATOR");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "SECONDARY_NUMBER");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "SECONDARY_DESIGNATOR");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "PRIMARY_ILS_ICAO");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "PRIMARY_ILS_REGION");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "SECONDARY_ILS_ICAO");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "SECONDARY_ILS_REGION");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "CLOSE RUNWAY");

			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "OPEN START");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "LATITUDE");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "LONGITUDE");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "ALTITUDE");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "NUMBER");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "DESIGNATOR");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "TYPE");
			sc.AddToFacilityDefinition(DEFINITIONS.AirportRunwayStart, "CLOSE START");

			// Definition B = ILS frequency lookup
			sc.AddToFacilityDefinition(DEFINITIONS.IlsNavaid, "OPEN VOR");
			sc.AddToFacilityDefinition(DEFINITIONS.IlsNavaid, "FREQUENCY");
			sc.AddToFacilityDefinition(DEFINITIONS.IlsNavaid, "TYPE");   // optional, but helps sanity-check
			sc.AddToFacilityDefinition(DEFINITIONS.IlsNavaid, "CLOSE VOR");

			// Register structs for facility data
			sc.RegisterFacilityDataDefineStruct<AirportFacilityData>(SIMCONNECT_FACILITY_DATA_TYPE.AIRPORT);
			// Each record type is mapped to its struct so that the data callbacks can cast the
			// payload directly.
			sc.RegisterFacilityDataDefineStruct<RunwayFacilityData>(SIMCONNECT_FACILITY_DATA_TYPE.RUNWAY);
			sc.RegisterFacilityDataDefineStruct<StartFacilityData>(SIMCONNECT_FACILITY_DATA_TYPE.START);
			sc.RegisterFacilityDataDefineStruct<IlsNavaidData>(SIMCONNECT_FACILITY_DATA_TYPE.VOR); // ILS is VOR-based struct
		}

		/// <summary>
		/// Resolves at most one wait per exception. A pending ILS lookup takes priority; otherwise
		/// an airport that is still awaiting its END is skipped and the pump is re-armed.
		/// </summary>
		private void HandleSimConnectException(uint exceptionCode, uint sendId, uint index)
		{
			// If we're awaiting ILS data, unblock that wait with a default so the current airport can finish.
			if (_tcsIls != null && !_tcsIls.Task.IsCompleted)
			{
				Log?.Invoke($"ILS request failed (exception {exceptionCode}); defaulting freq=0 for {_pendingIlsKey}");
				_tcsIls.TrySetResult(0u);
				return;
			}

			// If we are waiting for an Airport Facility END callback, a corrupted facility entry
			// can cause a SimConnect exception and the END might never arrive. Skip the airport
			// and move on so the build doesn't stall forever.
			if (_awaitingAirportEnd)
			{
				// The airport is added to the skip list for this and later builds, and the timer
				// sends the next request.
				Log?.Invoke($"Facility request exception while awaiting end for {_currentAirport.Ident}/{_currentAirport.Region}. Skipping.");
				AddToSkipList(_currentAirport);
				_awaitingAirportEnd = false;
				_requestNextAirportPending = true;
			}
		}

		/// <summary>
		/// Trims both parts and turns null into an empty string, so "IABC" with region "K1" and
		/// "IABC " with " K1" map to the same key.
		/// </summary>
		private static string IlsKey(string icao, string region) => $"{(icao ?? "").Trim()}:{(region ?? "").Trim()}";

		private static string HzToMHzString(uint hz)
		{
			// Example: 110300000 Hz gives 110.3 MHz, written as "110.30".
			double mhz = hz / 1_000_000.0;
			// Two decimals.
			return mhz.ToString("0.00", CI);
		}

		/// <summary>
		/// Returns a cached frequency at once. Otherwise it sends one VOR request and waits up to
		/// 1500 ms for the data, an exception or a missing-overload result. A timeout resolves the
		/// wait with 0. Whatever the result, it is cached under the key.
		/// </summary>
		private async Task<uint> RequestIlsFreqHzAsync(string ilsIcao, string ilsRegion)
		{
			if (!_enableIlsLookup)
			{
				return 0;
			}

			if (string.IsNullOrWhiteSpace(ilsIcao))
			{
				return 0;
			}

			string key = IlsKey(ilsIcao, ilsRegion);
			if (_ilsFreqHzCache.TryGetValue(key, out uint cached))
			{
				return cached;
			}

			// Only one lookup is pending at a time, because the airport writer awaits each one in
			// turn; the data handler reads this key to know where to store the answer.
			_pendingIlsKey = key;
			_ilsRequestId++;
			_tcsIls = new TaskCompletionSource<uint>(TaskCreationOptions.RunContinuationsAsynchronously);

			InvokeRequestFacilityData(ilsIcao.Trim(), (ilsRegion ?? "").Trim());

			Log?.Invoke($"ILS lookup request: {key}");
			// Some builds don't always respond quickly; don't let one stray ILS mismatch stall the airport.
			if (await Task.WhenAny(_tcsIls.Task, Task.Delay(1500)) != _tcsIls.Task)
			{
				Log?.Invoke($"ILS lookup TIMEOUT for {key}; defaulting freq=0");
				_tcsIls.TrySetResult(0u);
			}

			// On timeout the task was just resolved with 0, so this await returns at once; a late
			// packet can still replace the cached 0 until the next lookup changes the request id.
			uint freq = await _tcsIls.Task;
			_ilsFreqHzCache[key] = freq;
			return freq;
		}

		/// <summary>
		/// Finds RequestFacilityData by reflection, first the form with a region argument, then the
		/// one without. If neither is found, the pending wait is resolved with 0 so the airport can
		/// still be written.
		/// </summary>
		private void InvokeRequestFacilityData(string ident, string region)
		{
			// Stay compatible with different SimConnect overloads using reflection + pass the ICAO as a string
			Type t = _sc.GetType();

			MethodInfo m4 = t.GetMethod(
				"RequestFacilityData",
				new[] { typeof(DEFINITIONS), typeof(REQUESTS), typeof(string), typeof(string) }
			);

			if (m4 != null)
			{
				m4.Invoke(_sc, new object[] { DEFINITIONS.IlsNavaid, (REQUESTS)_ilsRequestId, ident, region });
				return;
			}

			MethodInfo m3 = t.GetMethod(
				"RequestFacilityData",
				new[] { typeof(DEFINITIONS), typeof(REQUESTS), typeof(string) }
			);

			if (m3 != null)
			{
				m3.Invoke(_sc, new object[] { DEFINITIONS.IlsNavaid, (REQUESTS)_ilsRequestId, ident });
				return;
			}

			Log?.Invoke("ERROR: No compatible RequestFacilityData overload found for ILS lookup.");
			_tcsIls?.TrySetResult(0u);
		}

		/// <summary>
		/// Example: ident "ABCD" with region "XY" gives "ABCD|XY", the same form stored one per
		/// line in the skip file.
		/// </summary>
		private string AirportKey(AirportRef ap) => $"{ap.Ident}|{ap.Region}".Trim();

		/// <summary>
		/// Blank lines are ignored and keys are compared case-insensitively.
		/// </summary>
		private void LoadSkipList()
		{
			_skipAirports.Clear();
			if (string.IsNullOrWhiteSpace(_skipPath) == false && File.Exists(_skipPath))
			{
				foreach (var line in File.ReadAllLines(_skipPath))
				{
					var key = line.Trim();
					if (key.Length == 0) continue;
					_skipAirports.Add(key);
				}
			}
		}

		private void SaveProgress(AirportRef ap)
		{
			try
			{
				File.WriteAllText(_statePath, AirportKey(ap));
			}
			catch { }
		}

		/// <summary>
		/// A key is appended to the file only the first time it is seen in this build, so repeated
		/// failures don't duplicate lines; file errors are ignored and the in-memory entry still
		/// applies.
		/// </summary>
		private void AddToSkipList(AirportRef ap)
		{
			var key = AirportKey(ap);
			if (_skipAirports.Add(key))
			{
				try
				{
					File.AppendAllText(_skipPath, key + Environment.NewLine);
				}
				catch { }
			}
		}

		// Small reflection helpers to survive field/property casing differences across pkg versions.
		private static string GetString(object obj, params string[] names)
		{
			// For each name, a property is checked before a field; the first non-null value wins
			// and is returned trimmed, otherwise null.
			if (obj == null) return null;
			var t = obj.GetType();
			foreach (var n in names)
			{
				var p = t.GetProperty(n);
				if (p != null)
				{
					var v = p.GetValue(obj, null);
					if (v != null) return v.ToString().Trim();
				}
				var f = t.GetField(n);
				if (f != null)
				{
					var v = f.GetValue(obj);
					if (v != null) return v.ToString().Trim();
				}
			}
			return null;
		}

		/// <summary>
		/// Example: number 22 with designator 1 gives "22:1", the same form for start records and
		/// runway ends so they match.
		/// </summary>
		private static string EndKey(int number, int designator)
			=> $"{number.ToString(CI)}:{designator.ToString(CI)}";

		private static string MakeTempPath(string finalPath)
		{
			var dir = Path.GetDirectoryName(finalPath) ?? ".";
			var name = Path.GetFileName(finalPath);
			return Path.Combine(dir, name + ".tmp-" + Guid.NewGuid().ToString("N"));
		}

		/// <summary>
		/// Closes the writer before deleting, since an open file can't be deleted; any failure is
		/// swallowed and the temp path is cleared anyway.
		/// </summary>
		private void CleanupTempFile()
		{
			try { _writer?.Flush(); } catch { }
			try { _writer?.Dispose(); } catch { }
			_writer = null;
			try
			{
				if (string.IsNullOrWhiteSpace(_tempOutputPath) == false && File.Exists(_tempOutputPath))
				{
					File.Delete(_tempOutputPath);
				}
			}
			catch { }
			_tempOutputPath = null;
		}

		/// <summary>
		/// The writer must be closed first so the temp file can be renamed. File.Replace swaps the
		/// file into place when a final file exists; otherwise a Move is used. Either way the temp
		/// file stops existing under its own name.
		/// </summary>
		private void CommitTempToFinal()
		{
			if (string.IsNullOrWhiteSpace(_tempOutputPath))
			{
				throw new InvalidOperationException("Temp output path not set.");
			}

			try { _writer?.Flush(); } catch { }
			try { _writer?.Dispose(); } catch { }
			_writer = null;

			if (File.Exists(_finalOutputPath))
			{
				File.Replace(_tempOutputPath, _finalOutputPath, null);
			}
			else
			{
				File.Move(_tempOutputPath, _finalOutputPath);
			}

			_tempOutputPath = null;
		}

		/// <summary>
		/// Safe to call more than once: flags and timers are reset, the temp file is deleted and
		/// the task is faulted only if it is still pending.
		/// </summary>
		private void AbortBuild(Exception ex, string logMessage)
		{
			_buildAborted = true;
			Log?.Invoke(logMessage);
			try { _nextAirportTimer?.Stop(); } catch { }
			try { _airportListWatchdog?.Stop(); } catch { }
			_requestNextAirportPending = false;
			_awaitingAirportEnd = false;
			_restartPending = false;
			CleanupTempFile();

			if (_tcsBuild != null && !_tcsBuild.Task.IsCompleted)
			{
				_tcsBuild.TrySetException(ex);
			}
		}

		/// <summary>
		/// Filled from the ICAO and MAGVAR fields of the AIRPORT block, in that order; the ident is
		/// marshalled as a fixed 8-character string.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct AirportFacilityData
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
			public string ICAO;
			public float MAGVAR;
		}

		/// <summary>
		/// Ids for the two facility definitions registered on each session.
		/// </summary>
		private enum DEFINITIONS : int
		{
			AirportRunwayStart = 1,
			IlsNavaid = 2,
		}

		/// <summary>
		/// Filled from the FREQUENCY and TYPE fields of the VOR block; the frequency is in Hz, as
		/// HzToMHzString expects.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct IlsNavaidData
		{
			public uint FREQUENCY;
			public int TYPE;
		}

		/// <summary>
		/// Request ids used to route list, airport and ILS replies to the right handler branch.
		/// </summary>
		private enum REQUESTS : int
		{
			AirportFacility = 1,
			AirportList = 2,
			IlsFacility = 3,
		}

		/// <summary>
		/// Field order matches the RUNWAY block in BuildDefinitions; LENGTH and WIDTH are metres,
		/// converted to feet before they are written.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct RunwayFacilityData
		{
			public double LATITUDE;
			public double LONGITUDE;
			public double ALTITUDE;
			public float HEADING;
			public float LENGTH;
			public float WIDTH;
			public int PRIMARY_NUMBER;
			public int PRIMARY_DESIGNATOR;
			public int SECONDARY_NUMBER;
			public int SECONDARY_DESIGNATOR;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
			public string PRIMARY_ILS_ICAO;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
			public string PRIMARY_ILS_REGION;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
			public string SECONDARY_ILS_ICAO;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
			public string SECONDARY_ILS_REGION;
		}

		/// <summary>
		/// Field order matches the START block; NUMBER and DESIGNATOR pair each start with a runway
		/// end through EndKey.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct StartFacilityData
		{
			public double LATITUDE;
			public double LONGITUDE;
			public double ALTITUDE;
			public int NUMBER;
			public int DESIGNATOR;
			public int TYPE;
		}
	}
}
