/*
 * Looks up an airport's air-traffic-control stations from the VATSIM AIP API and sorts their
 * frequencies into role lists in the simulator's six-digit radio format. GetAirportRadiosAsync
 * fetches and parses one airport, turning each frequency with ToMsfsFreqString and filing it by
 * callsign suffix. GetRouteRadiosAsync fetches the departure and arrival airports at the same
 * time. Not-found and HTTP failures return an empty result instead of throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using FSFO_V6.Classes;

namespace FSFO_V6.Helpers
{
    internal static class Radios
    {
        /// <summary>
        /// One client is shared by every lookup instead of being created per request.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// Serialises the flight-plan log appends of the two airport lookups that run together.
        /// </summary>
        private static readonly object _logLock = new object();

        // ------------------------
        // Public model / result
        // ------------------------
        public sealed class AirportRadios
        {
            public string Icao { get; set; }

            public List<string> Center { get; } = new List<string>();
            public List<string> Approach { get; } = new List<string>();
            public List<string> Tower { get; } = new List<string>();
            public List<string> Ground { get; } = new List<string>();
            public List<string> Clearance { get; } = new List<string>();
            public List<string> Atis { get; } = new List<string>();
            public List<string> Ctaf { get; } = new List<string>();

            /// <summary>
            /// Returns the first CTAF frequency, else the first tower frequency, else null.
            /// </summary>
            public string PrimaryCtaf =>
                Ctaf.FirstOrDefault() ?? Tower.FirstOrDefault();
        }

        public sealed class RouteRadios
        {
            public AirportRadios Departure { get; set; }
            public AirportRadios Arrival { get; set; }
        }

        // ---------------------------
        // VATSIM /api/v2/AIP stations
        // ---------------------------
        private sealed class VatsimStationsResponse
        {
            /// <summary>
            /// Property names are lower case because System.Text.Json matches names
            /// case-sensitively by default, so they must match the JSON keys exactly.
            /// </summary>
            public List<VatsimStation> data { get; set; }
        }

        private sealed class VatsimStation
        {
            public string callsign { get; set; }   // e.g. "ORMM_GND"
            public string name { get; set; }       // "Muscat Tower"
            public string frequency { get; set; }  // Raw frequency string (e.g. "120.800")
            public bool ctaf { get; set; }
        }

        /// <summary>
        /// Set and read by callers; nothing in this class assigns it.
        /// </summary>
        public static RouteRadios CurrentRoute { get; set; }

        // ---------
        // Lookups
        // ---------
        public static async Task<AirportRadios> GetAirportRadiosAsync(string icao)
        {
            if (string.IsNullOrWhiteSpace(icao))
                throw new ArgumentException("ICAO cannot be null or empty.", nameof(icao));

            // Normalised before the URL and the result are built, so " ormm " and "ORMM" give the
            // same request and Icao value.
            icao = icao.Trim().ToUpperInvariant();

            var url = $"https://my.vatsim.net/api/v2/aip/airports/{icao}/stations";
            var radios = new AirportRadios { Icao = icao };

            try
            {
                using (var resp = await _httpClient.GetAsync(url).ConfigureAwait(false))
                {
                    // Not found is an expected outcome for an airport without stations, so it
                    // returns the empty result without logging.
                    if (resp.StatusCode == HttpStatusCode.NotFound)
                        return radios;

                    if (!resp.IsSuccessStatusCode)
                    {
                        lock (_logLock)
                        {
                            Logs.CurrentFsfoLog.FLIGHTPLAN +=
                                $"VATSIM AIP stations HTTP {(int)resp.StatusCode} {resp.ReasonPhrase} for {icao}" + Environment.NewLine;
                        }
                        return radios;
                    }

                    var json = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // Only HttpRequestException is caught below, so malformed JSON throws out of
                    // this method.
                    var payload = JsonSerializer.Deserialize<VatsimStationsResponse>(json);

                    if (payload?.data == null || payload.data.Count == 0)
                        return radios;

                    foreach (var s in payload.data)
                    {
                        // Stations without a usable frequency are skipped instead of ending the
                        // whole lookup.
                        if (s == null || string.IsNullOrWhiteSpace(s.frequency))
                            continue;

                        var msfs = ToMsfsFreqString(s.frequency);
                        if (string.IsNullOrEmpty(msfs)) continue;

                        var callsign = (s.callsign ?? string.Empty).ToUpperInvariant();

                        // The CTAF flag is independent of the callsign, so a station can appear
                        // both here and in a role list.
                        if (s.ctaf) radios.Ctaf.Add(msfs);

                        // Suffix tests run in order on the upper-cased callsign; a callsign
                        // matching none of them is kept only if it is flagged as CTAF.
                        if (callsign.EndsWith("_CTR", StringComparison.Ordinal))
                            radios.Center.Add(msfs);
                        else if (callsign.EndsWith("_APP", StringComparison.Ordinal) ||
                                 callsign.EndsWith("_DEP", StringComparison.Ordinal))
                            radios.Approach.Add(msfs);
                        else if (callsign.EndsWith("_TWR", StringComparison.Ordinal))
                            radios.Tower.Add(msfs);
                        else if (callsign.EndsWith("_GND", StringComparison.Ordinal))
                            radios.Ground.Add(msfs);
                        else if (callsign.EndsWith("_DEL", StringComparison.Ordinal) ||
                                 callsign.EndsWith("_CLD", StringComparison.Ordinal))
                            radios.Clearance.Add(msfs);
                        else if (callsign.EndsWith("_ATIS", StringComparison.Ordinal))
                            radios.Atis.Add(msfs);
                    }

                    return radios;
                }
            }
            catch (HttpRequestException ex)
            {
                // non fatal
                lock (_logLock)
                {
                    Logs.CurrentFsfoLog.FLIGHTPLAN +=
                        $"VATSIM AIP stations request failed for {icao}: {ex.Message}" + Environment.NewLine;
                }
                return radios;
            }
        }

        public static async Task<RouteRadios> GetRouteRadiosAsync(string depIcao, string arrIcao)
        {
            // Returns null instead of throwing when either code is blank, unlike
            // GetAirportRadiosAsync.
            if (string.IsNullOrWhiteSpace(depIcao) || string.IsNullOrWhiteSpace(arrIcao))
                return null;

            depIcao = depIcao.Trim().ToUpperInvariant();
            arrIcao = arrIcao.Trim().ToUpperInvariant();

            // Both requests start before either is awaited, so they run at the same time.
            var depTask = GetAirportRadiosAsync(depIcao);
            var arrTask = GetAirportRadiosAsync(arrIcao);

            // If either lookup throws, WhenAll rethrows and no RouteRadios is returned; the awaits
            // below only read results that are already complete.
            await Task.WhenAll(depTask, arrTask).ConfigureAwait(false);

            return new RouteRadios
            {
                Departure = await depTask.ConfigureAwait(false),
                Arrival = await arrTask.ConfigureAwait(false)
            };
        }

        // ---------------------------------------------------------
        // Frequency formatting: VATSIM "118.6" -> MSFS "118600"
        // ---------------------------------------------------------
        private static string ToMsfsFreqString(string rawFreq)
        {
            if (string.IsNullOrWhiteSpace(rawFreq))
                return null;

            rawFreq = rawFreq.Trim();

            // Split on decimal point
            var parts = rawFreq.Split('.');
            // A value with more than one decimal point is rejected.
            if (parts.Length == 0 || parts.Length > 2)
                return null;

            string intPart = parts[0];
            // A value with no decimal point gets "000", so "121" becomes "121000"; "122.8000" is
            // cut to "800" and gives "122800".
            string decPart = parts.Length == 2 ? parts[1] : string.Empty;

            // Normalise decimal to exactly 3 digits
            if (decPart.Length > 3)
                decPart = decPart.Substring(0, 3);
            else
                decPart = decPart.PadRight(3, '0');

            // A short integer part is padded on the right, so "1.5" gives "1500", which the next
            // step pads to "150000".
            var raw = intPart + decPart; // e.g. "118" + "600" = "118600"

            // Normalise to exactly 6 chars
            if (raw.Length < 6)
                raw = raw.PadRight(6, '0');
            else if (raw.Length > 6)
                raw = raw.Substring(0, 6);

            // Rejects anything holding a non-digit, such as a sign or stray letter, so callers get
            // either six digits or null.
            if (!raw.All(char.IsDigit) || raw.Length != 6)
                return null;

            return raw;
        }
    }
}
