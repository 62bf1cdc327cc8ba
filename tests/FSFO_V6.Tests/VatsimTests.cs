/*
 * Tests of the VATSIM sector data read at first use of Vatsim.VatsimStaticNotifier: the sector
 * table VATSIM.dat and the outlines in Boundaries.geojson, written by the test into the nav data
 * folder. The data is loaded once per application domain, so each load runs in a fresh domain.
 * CheckCenter, which uses the data, also plays a sound and writes to the alert panel, which cannot
 * load under Mono, so the test reads the loaded tables themselves.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class VatsimTests : TempUserFolders
    {
        [Fact]
        public void StaticNotifier_ReadsTheSectorTableAndMultiPolygonOutlines()
        {
            string dir = Directory.CreateDirectory(Utility.navDataFolder).FullName;
            File.WriteAllLines(Path.Combine(dir, "VATSIM.dat"), new[]
            {
                "EDGG|Langen Radar|Germany",
                "EDGG|Duplicate|Ignored",
                "EDWW|Bremen",               // fewer than three fields: skipped
                "no separator"
            });
            Assert.Equal("FileNotFoundException", LoadInFreshDomain(dir)["error"]);   // no outlines file

            File.WriteAllText(Path.Combine(dir, "Boundaries.geojson"), @"{ ""type"": ""FeatureCollection"", ""features"": [
                { ""type"": ""Feature"", ""properties"": { ""id"": ""EDGG"" }, ""geometry"": { ""type"": ""MultiPolygon"",
                  ""coordinates"": [ [ [ [5,49],[10,49],[10,51],[5,51],[5,49] ], [ [6,50],[7,50],[7,50.5] ] ], [ [ [11,49],[12,49],[12,50] ] ] ] } },
                { ""type"": ""Feature"", ""properties"": { ""id"": ""LFFF"" }, ""geometry"": { ""type"": ""Polygon"",
                  ""coordinates"": [ [ [0,45],[5,45],[5,50],[0,45] ] ] } } ] }");
            var loaded = LoadInFreshDomain(dir);

            Assert.Null(loaded["error"]);
            Assert.Equal(new[] { "EDGG=(LANGEN RADAR, GERMANY)" }, loaded["sectors"]);   // first row wins
            // One outline per polygon, its rings joined back to the first point (7 + 5, then 3 + 2), so
            // a hole stays outside; the Polygon feature is no sector.
            Assert.Equal(new[] { "EDGG:12,5" }, loaded["outlines"]);
        }

        // Also used by DataFilesTests for the files the set-up step puts in the nav data folder.
        internal static Hashtable LoadInFreshDomain(string dir)
        {
            var domain = AppDomain.CreateDomain("vatsim", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                domain.SetData("dir", dir);
                domain.DoCallBack(Load);
                return new Hashtable { ["error"] = domain.GetData("error"), ["sectors"] = domain.GetData("sectors"), ["outlines"] = domain.GetData("outlines") };
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void Load()
        {
            var domain = AppDomain.CurrentDomain;
            Utility.navDataFolder = (string)domain.GetData("dir");
            try
            {
                RuntimeHelpers.RunClassConstructor(typeof(Vatsim.VatsimStaticNotifier).TypeHandle);
            }
            catch (TypeInitializationException e)
            {
                domain.SetData("error", e.InnerException.GetType().Name);
                return;
            }
            var info = (IDictionary)Field("_vatsimInfo");
            domain.SetData("sectors", info.Keys.Cast<string>().Select(k => k + "=" + info[k]).ToArray());
            domain.SetData("outlines", ((IEnumerable)Field("_boundaries")).Cast<object>()
                .Select(b => b.GetType().GetField("Item1").GetValue(b) + ":"
                           + string.Join(",", ((IList)b.GetType().GetField("Item2").GetValue(b)).Cast<IList>().Select(ring => ring.Count)))
                .ToArray());
        }

        private static object Field(string name) =>
            typeof(Vatsim.VatsimStaticNotifier).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }
}
