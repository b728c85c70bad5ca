using System;
using System.ComponentModel;
using Common;
using Common.Converters;
using Common.Devices;
using Common.Dialogs;
using Xunit;

namespace Tests.Common
{
    public class CommonTests
    {
        [Fact]
        public void EnumDescriptionRoundTrip()
        {
            string text = EnumDescription.GetDescription(DeviceCardInfo.DeviceCardType.DanteCard64);

            Assert.Equal(DeviceCardInfo.DANTE_CARD_64_NAME, text);
            Assert.Equal(DeviceCardInfo.DeviceCardType.DanteCard64, EnumDescription.ValueOf<DeviceCardInfo.DeviceCardType>(text));
            // Solution files store member names, which read back too.
            Assert.Equal(DeviceInfo.ProductID.GreenRiver64, EnumDescription.ValueOf<DeviceInfo.ProductID>("GreenRiver64"));
        }

        [Fact]
        public void ResourcesAreEmbedded()
        {
            Assert.Equal("P-Link", global::Common.Properties.Resources.PLink);
            Assert.Equal("Don't save", global::Common.Properties.Resources.Button_DontSave);
        }

        [Fact]
        public void RelayCommandRunsOnlyWhenItsPredicateAllows()
        {
            object received = null;
            RelayCommand command = new RelayCommand(p => received = p, p => p != null);

            Assert.False(command.CanExecute(null));
            Assert.True(command.CanExecute("go"));
            command.Execute("go");
            Assert.Equal("go", received);
            Assert.True(new RelayCommand(p => { }).CanExecute(null));
        }

        [Fact]
        public void ProgressDialogResultFromEachEnding()
        {
            ProgressDialogResult completed = new ProgressDialogResult(new RunWorkerCompletedEventArgs(42, null, false));
            ProgressDialogResult cancelled = new ProgressDialogResult(new RunWorkerCompletedEventArgs(null, null, true));
            InvalidOperationException error = new InvalidOperationException();
            ProgressDialogResult failed = new ProgressDialogResult(new RunWorkerCompletedEventArgs(null, error, false));

            Assert.Equal(42, completed.Result);
            Assert.False(completed.Cancelled);
            Assert.False(completed.OperationFailed);
            Assert.True(cancelled.Cancelled);
            Assert.False(cancelled.OperationFailed);
            Assert.Same(error, failed.Error);
            Assert.True(failed.OperationFailed);
        }
    }
}
