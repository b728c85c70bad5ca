using System.Collections.Generic;
using ViewModelSupport;
using Xunit;

namespace Tests.ViewModelSupport
{
    public class ViewModelBaseTests
    {
        private class SampleVM : ViewModelBase
        {
            public string Name
            {
                get { return Get(() => Name); }
                set { Set(() => Name, value); }
            }
        }

        [Fact]
        public void SetRaisesPropertyChangedOnlyForAChange()
        {
            SampleVM vm = new SampleVM();
            List<string> raised = new List<string>();
            vm.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            vm.Name = "Mic 1";
            vm.Name = "Mic 1";

            Assert.Equal("Mic 1", vm.Name);
            Assert.Equal(new[] { "Name" }, raised);
        }
    }
}
