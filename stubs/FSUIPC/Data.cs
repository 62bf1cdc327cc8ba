/*
 * Stand-in for the data types of the FSUIPC client library: payload and fuel (PayloadServices), positions
 * and distances, transponder and NAV radio codes, and the PMDG 737/777 data areas. They work on the
 * in-memory stand-in simulator of Connection.cs.
 *
 * PayloadServices.RefreshData reads the aircraft from the simulator: empty and maximum gross weight
 * (pounds × 256), total fuel capacity (pounds) and the number of payload stations from the memory
 * addresses where the program itself reads them, and the fuel in each tank and the weight at each
 * station from the simulator's payload. Station and tank changes go back with WriteChanges. Loading fuel
 * spreads it evenly over the tanks, no more than the capacity. Kilograms are pounds × 0.45359237.
 * Distances are great-circle distances on a sphere of the Earth's mean radius.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FSUIPC
{
    public enum FSFuelTanks { Centre_Main, Centre_2 }

    public class FsFuelTank
    {
        public double WeightLbs { get; internal set; }
    }

    public class FsPayloadStation
    {
        internal FsPayloadStation(int index, double weightLbs) { Index = index; WeightLbs = weightLbs; }
        public int Index { get; }
        public double WeightLbs { get; set; }
        public double WeightKgs { get => WeightLbs * PayloadServices.KgsPerLb; set => WeightLbs = value / PayloadServices.KgsPerLb; }
    }

    public class PayloadServices
    {
        internal const double KgsPerLb = 0.45359237;

        private readonly Dictionary<FSFuelTanks, FsFuelTank> _tanks =
            Enum.GetValues(typeof(FSFuelTanks)).Cast<FSFuelTanks>().ToDictionary(t => t, t => new FsFuelTank());
        private List<FsPayloadStation> _stations = new List<FsPayloadStation>();

        internal PayloadServices() { }

        public IReadOnlyDictionary<FSFuelTanks, FsFuelTank> FuelTanks => _tanks;
        public IList<FsPayloadStation> PayloadStations => _stations;

        public double EmptyWeightLbs { get; private set; }
        public double MaxGrossWeightLbs { get; private set; }
        public double FuelCapacityLbs { get; private set; }
        public double FuelWeightLbs => _tanks.Values.Sum(t => t.WeightLbs);
        public double PayloadWeightLbs => _stations.Sum(s => s.WeightLbs);
        public double GrossWeightLbs => EmptyWeightLbs + FuelWeightLbs + PayloadWeightLbs;

        public double EmptyWeightKgs => EmptyWeightLbs * KgsPerLb;
        public double MaxGrossWeightKgs => MaxGrossWeightLbs * KgsPerLb;
        public double FuelCapacityKgs => FuelCapacityLbs * KgsPerLb;
        public double FuelWeightKgs => FuelWeightLbs * KgsPerLb;
        public double PayloadWeightKgs => PayloadWeightLbs * KgsPerLb;
        public double GrossWeightKgs => GrossWeightLbs * KgsPerLb;

        public void RefreshData()
        {
            lock (StandInSim.Sync)
            {
                FSUIPCConnection.RequireOpen();
                EmptyWeightLbs = StandInSim.ReadInt(StandInSim.EmptyWeightAddr) / 256.0;
                MaxGrossWeightLbs = StandInSim.ReadInt(StandInSim.MaxGrossWeightAddr) / 256.0;
                FuelCapacityLbs = StandInSim.ReadInt(StandInSim.FuelCapacityAddr);
                int count = Math.Max(0, StandInSim.ReadInt(StandInSim.PayloadStationCountAddr));
                var lbs = StandInSim.StationLbs;
                if (lbs.Count > count) lbs.RemoveRange(count, lbs.Count - count);
                while (lbs.Count < count) lbs.Add(0);
                _stations = lbs.Select((w, i) => new FsPayloadStation(i, w)).ToList();
                foreach (var t in _tanks)
                    t.Value.WeightLbs = StandInSim.TankLbs.TryGetValue(t.Key, out var w) ? w : 0;
            }
        }

        public void WriteChanges()
        {
            lock (StandInSim.Sync)
            {
                FSUIPCConnection.RequireOpen();
                foreach (var s in _stations.Where(s => s.Index < StandInSim.StationLbs.Count))
                    StandInSim.StationLbs[s.Index] = s.WeightLbs;
                foreach (var t in _tanks) StandInSim.TankLbs[t.Key] = t.Value.WeightLbs;
            }
        }

        /// <summary>Sets the fuel on board; with writeChanges it goes to the simulator at once.</summary>
        public void LoadFuelLbs(double lbs, bool writeChanges)
        {
            double total = Math.Max(0, Math.Min(lbs, FuelCapacityLbs));
            foreach (var t in _tanks.Values) t.WeightLbs = total / _tanks.Count;
            if (writeChanges) WriteChanges();
        }

        public void LoadFuelKgs(double kgs, bool writeChanges) => LoadFuelLbs(kgs / KgsPerLb, writeChanges);
    }

    public struct FsLatitude
    {
        public FsLatitude(double decimalDegrees) { DecimalDegrees = decimalDegrees; }
        internal double DecimalDegrees { get; }
    }

    public struct FsLongitude
    {
        public FsLongitude(double decimalDegrees) { DecimalDegrees = decimalDegrees; }
        internal double DecimalDegrees { get; }
    }

    public struct FsAltitude
    {
        private FsAltitude(double feet) { Feet = feet; }
        public double Feet { get; }
        public static FsAltitude FromFeet(double feet) => new FsAltitude(feet);
    }

    public class FsLatLonPoint
    {
        private const double EarthRadiusMetres = 6371008.8;
        private const double MetresPerFoot = 0.3048;

        public FsLatLonPoint(double latitude, double longitude) : this(new FsLatitude(latitude), new FsLongitude(longitude)) { }

        public FsLatLonPoint(FsLatitude latitude, FsLongitude longitude) { Latitude = latitude; Longitude = longitude; }

        internal FsLatitude Latitude { get; }
        internal FsLongitude Longitude { get; }

        public double DistanceFromInMetres(FsLatLonPoint other)
        {
            double rad = Math.PI / 180;
            double lat1 = Latitude.DecimalDegrees * rad, lat2 = other.Latitude.DecimalDegrees * rad;
            double dLat = lat2 - lat1, dLon = (other.Longitude.DecimalDegrees - Longitude.DecimalDegrees) * rad;
            double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * EarthRadiusMetres * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }

        public double DistanceFromInFeet(FsLatLonPoint other) => DistanceFromInMetres(other) / MetresPerFoot;
    }

    /// <summary>The aircraft's position record, as last set by MoveAircraft.</summary>
    public class FsPositionSnapshot
    {
        internal FsPositionSnapshot(FsAltitude altitude, double headingDegreesTrue, double indicatedAirspeedKnots, double pitchDegrees, double bankDegrees)
        {
            Altitude = altitude;
            HeadingDegreesTrue = headingDegreesTrue;
            IndicatedAirspeedKnots = indicatedAirspeedKnots;
            PitchDegrees = pitchDegrees;
            BankDegrees = bankDegrees;
        }

        public FsAltitude Altitude { get; }
        public double HeadingDegreesTrue { get; }
        public double IndicatedAirspeedKnots { get; }
        public double PitchDegrees { get; }
        public double BankDegrees { get; }
    }

    /// <summary>A four-digit squawk (digits 0-7), held as BCD: one digit a nibble, "7000" is 0x7000.</summary>
    public class FsTransponderCode
    {
        private readonly ushort _bcd;

        public FsTransponderCode(ushort bcd) { _bcd = bcd; }

        public FsTransponderCode(string code)
        {
            code = code?.Trim() ?? "";
            if (code.Length != 4 || code.Any(c => c < '0' || c > '7'))
                throw new FormatException($"'{code}' is not a four-digit transponder code");
            _bcd = Convert.ToUInt16(code, 16);
        }

        public ushort ToBCD() => _bcd;
        public override string ToString() => _bcd.ToString("X4");
    }

    /// <summary>A NAV frequency as BCD without its leading 1: 0x1050 is 110.50 MHz.</summary>
    public class FsFrequencyNAV
    {
        private readonly ushort _bcd;
        public FsFrequencyNAV(ushort bcd) { _bcd = bcd; }
        public override string ToString()
        {
            string digits = _bcd.ToString("X4");
            return "1" + digits.Substring(0, 2) + "." + digits.Substring(2);
        }
    }

    /// <summary>
    /// The PMDG 737 data the program reads, in the stand-in's own memory area from 0xA000; RefreshData
    /// processes them as one group.
    /// </summary>
    public class PMDG_737_NGX_Offsets
    {
        private const string Group = nameof(PMDG_737_NGX_Offsets);
        public Offset<ushort> MCP_Altitude { get; } = new Offset<ushort>(Group, 0xA000);
        public Offset<ushort> MCP_Heading { get; } = new Offset<ushort>(Group, 0xA002);
        public Offset<float> MCP_IASMach { get; } = new Offset<float>(Group, 0xA004);
        public Offset<byte> FMC_V1 { get; } = new Offset<byte>(Group, 0xA008);
        public Offset<byte> FMC_VR { get; } = new Offset<byte>(Group, 0xA009);
        public Offset<byte> FMC_V2 { get; } = new Offset<byte>(Group, 0xA00A);
        public Offset<byte> FMC_LandingVREF { get; } = new Offset<byte>(Group, 0xA00B);
        public void RefreshData() => FSUIPCConnection.Process(Group);
    }

    /// <summary>The PMDG 777 data the program reads, laid out as the 737's from 0xA100.</summary>
    public class PMDG_777X_Offsets
    {
        private const string Group = nameof(PMDG_777X_Offsets);
        public Offset<ushort> MCP_Altitude { get; } = new Offset<ushort>(Group, 0xA100);
        public Offset<ushort> MCP_Heading { get; } = new Offset<ushort>(Group, 0xA102);
        public Offset<float> MCP_IASMach { get; } = new Offset<float>(Group, 0xA104);
        public Offset<byte> FMC_V1 { get; } = new Offset<byte>(Group, 0xA108);
        public Offset<byte> FMC_VR { get; } = new Offset<byte>(Group, 0xA109);
        public Offset<byte> FMC_V2 { get; } = new Offset<byte>(Group, 0xA10A);
        public Offset<byte> FMC_LandingVREF { get; } = new Offset<byte>(Group, 0xA10B);
        public void RefreshData() => FSUIPCConnection.Process(Group);
    }
}
