using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Common.Devices;
using Common.Interfaces;
using Matrix.ViewModel;
using Model;
using Xunit;
using static global::Common.Utahsystem;

namespace Tests.Matrix
{
    public class MatrixUCVMTests
    {
        /// <summary>
        /// Config's constructor also makes the channel property tables, whose types need the WPF
        /// runtime, so a configuration gets only its crosspoint tables, made here.
        /// </summary>
        internal static AudioConfiguration NewConfig()
        {
            var config = (AudioConfiguration)RuntimeHelpers.GetUninitializedObject(typeof(AudioConfiguration));
            foreach (string name in new[] { "_crosspoints", "_crosspointsOutputs", "_savedAttenuation" })
            {
                FieldInfo field = typeof(Config).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                field.SetValue(config, Activator.CreateInstance(field.FieldType));
            }
            return config;
        }

        private static IRoutable Channel(uint id, string name, LogicalComponentType type)
        {
            return new LogicalComponent(id, name, "", type, id, DeviceInfo.ProductID.GreenRiver64, 1, 0);
        }

        private static List<IRoutable> Channels(uint firstID, int count, LogicalComponentType type)
        {
            return Enumerable.Range(0, count).Select(i => Channel(firstID + (uint)i, "Ch " + (firstID + i), type)).ToList();
        }

        /// <summary>
        /// A GreenRiver's rows Mic 101, Mic 102 (basic mics), Dante 301; columns Out 201, Out 202
        /// (OutputGR). (The tests compare the
        /// Utahsystem enums as numbers: their enclosing class needs the WPF runtime.)
        /// </summary>
        private static MatrixUCVM Open(Config config)
        {
            return new MatrixUCVM(config,
                new[] { new[] { Channel(101, "Mic 1", LogicalComponentType.BasicMicrophone), Channel(102, "Mic 2", LogicalComponentType.BasicMicrophone) },
                        new[] { Channel(301, "Dante 1", LogicalComponentType.DanteLineInput) } },
                new[] { new[] { Channel(201, "Out 1", LogicalComponentType.OutputGR), Channel(202, "Out 2", LogicalComponentType.OutputGR) } });
        }

        [Fact]
        public void SectionsGiveCountsSeparatorsAndLabelsWithoutEdgesOrEmptySections()
        {
            var config = NewConfig();
            var vm = new MatrixUCVM(config,
                new[] { Channels(1, 0, LogicalComponentType.BasicMicrophone), Channels(10, 4, LogicalComponentType.BasicMicrophone), Channels(20, 0, LogicalComponentType.DanteLineInput),
                        Channels(30, 8, LogicalComponentType.DanteLineInput), Channels(40, 2, LogicalComponentType.DanteLineInput), Channels(50, 0, LogicalComponentType.DanteLineInput) },
                new[] { Channels(60, 3, LogicalComponentType.OutputGR), Channels(70, 5, LogicalComponentType.DanteOutput) });

            Assert.Equal(14, vm.InputCount);
            Assert.Equal(8, vm.OutputCount);
            Assert.Equal(new List<int> { 4, 12 }, vm.GetHorizontalSectionSeparators());
            Assert.Equal(new List<int> { 3 }, vm.GetVerticalSectionSeparators());
            Assert.Equal(new[] { "Ch 10", "Ch 11", "Ch 12", "Ch 13", "Ch 30" }, vm.InputLabels.Take(5));
            Assert.Equal(new[] { "Ch 60", "Ch 61", "Ch 62", "Ch 70" }, vm.OutputLabels.Take(4));
        }

        [Fact]
        public void LeftClickAddsTheCrosspointOfItsRowAndColumnThenDeletesIt()
        {
            var config = NewConfig();
            var vm = Open(config);
            var changes = new List<(Config.CrosspointChangeType, uint, uint)>();
            config.CrosspointChanged += (type, cp) => changes.Add((type, cp.InputID, cp.OutputID));
            var selected = new List<(int, int)>();
            vm.SelectedCrosspointChangedEvt += (y, x) => selected.Add((y, x));
            int refreshes = 0;
            vm.RefreshMatrixRequest += () => refreshes++;

            vm.MouseUpHandler(true, 1, 2);

            Crosspoint added = config.GetCrosspoint(301, RoutableType.DanteLineInput, 202, RoutableType.OutputGR);
            Assert.NotNull(added);
            Assert.Equal((int)CrosspointType.Crosspoint, (int)added.CPType);
            Assert.Equal(new[] { (Config.CrosspointChangeType.Add, 301u, 202u) }, changes);
            Assert.Equal(new[] { (2, 1) }, selected);
            Assert.Equal(1, refreshes);
            CrosspointItem item = Assert.Single(vm.CrosspointItems);
            Assert.Equal((1, 2, "0"), (item.X, item.Y, item.Attenuation));
            // Small cells: 15 wide plus a 4 wide line each, the cell 3 past its line.
            Assert.Equal((22.0, 41.0), (item.Left, item.Top));

            vm.MouseUpHandler(true, 1, 2);

            Assert.Null(config.GetCrosspoint(301, RoutableType.DanteLineInput, 202, RoutableType.OutputGR));
            Assert.Equal((Config.CrosspointChangeType.Delete, 301u, 202u), changes[1]);
            Assert.Empty(vm.CrosspointItems);
            Assert.Equal(2, refreshes);
        }

        [Fact]
        public void RightClickSetsTheAttenuationChosenInTheDialogOnlyOnACrosspoint()
        {
            var config = NewConfig();
            config.AddCrosspoint(102, RoutableType.BasicMicrophone, 201, RoutableType.OutputGR, "-3", CrosspointType.Gated, false);
            var vm = Open(config);
            var updates = new List<Crosspoint>();
            config.CrosspointChanged += (type, cp) => { Assert.Equal(Config.CrosspointChangeType.Update, type); updates.Add(cp); };
            var asked = new List<decimal>();
            decimal? answer = -6.5m;
            vm.AskAttenuation = current => { asked.Add(current); return answer; };

            vm.MouseUpHandler(false, 0, 1);

            Assert.Equal(new[] { -3m }, asked);
            Crosspoint cp = config.GetCrosspoint(102, RoutableType.BasicMicrophone, 201, RoutableType.OutputGR);
            Assert.Equal(("-6.5", (int)CrosspointType.Gated), (cp.Attenuation, (int)cp.CPType));
            Assert.Equal(201u, Assert.Single(updates).OutputID);
            Assert.Equal("-6.5", Assert.Single(vm.CrosspointItems).Attenuation);

            // Cancelled: nothing changes; an empty cell opens no dialog.
            answer = null;
            vm.MouseUpHandler(false, 0, 1);
            vm.MouseUpHandler(false, 1, 1);

            Assert.Equal(2, asked.Count);
            Assert.Equal("-6.5", cp.Attenuation);
            Assert.Single(updates);
            Assert.Null(config.GetCrosspoint(102, RoutableType.BasicMicrophone, 202, RoutableType.OutputGR));
        }

        [Fact]
        public void RefreshMatrixReadsCrosspointsAtTheNewCellSizeAndAsksViewToRedraw()
        {
            var config = NewConfig();
            var vm = Open(config);
            int requests = 0;
            vm.RefreshMatrixRequest += () => requests++;
            config.AddCrosspoint(101, RoutableType.BasicMicrophone, 202, RoutableType.OutputGR, "0", CrosspointType.Crosspoint, false);

            vm.CrosspointHeightWidth = 27.0;
            vm.RefreshMatrix(false);

            Assert.Equal(1, requests);
            CrosspointItem item = Assert.Single(vm.CrosspointItems);
            Assert.Equal((34.0, 3.0, 27.0), (item.Left, item.Top, item.Size));
        }
    }
}
