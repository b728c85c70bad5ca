using System.Collections.Generic;
using Matrix.ViewModel;
using Xunit;

namespace Tests.Matrix
{
    public class MatrixUCVMTests
    {
        [Fact]
        public void SectionsGiveCountsAndSeparatorsWithoutEdgesOrEmptySections()
        {
            var vm = new MatrixUCVM(new[] { 0, 4, 0, 8, 2, 0 }, new[] { 3, 5 });

            Assert.Equal(14, vm.InputCount);
            Assert.Equal(8, vm.OutputCount);
            Assert.Equal(new List<int> { 4, 12 }, vm.GetHorizontalSectionSeparators());
            Assert.Equal(new List<int> { 3 }, vm.GetVerticalSectionSeparators());
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CellClickSelectsCrosspointAsRowThenColumn(bool isLeftButton)
        {
            var vm = new MatrixUCVM(new[] { 4 }, new[] { 6 });
            var selected = new List<(int, int)>();
            vm.SelectedCrosspointChangedEvt += (y, x) => selected.Add((y, x));

            vm.MouseUpHandler(isLeftButton, 5, 2);

            Assert.Equal(new[] { (2, 5) }, selected);
        }

        [Fact]
        public void RefreshMatrixAsksViewToRedraw()
        {
            var vm = new MatrixUCVM(new[] { 2 }, new[] { 2 });
            int requests = 0;
            vm.RefreshMatrixRequest += () => requests++;

            vm.RefreshMatrix(false);

            Assert.Equal(1, requests);
        }
    }
}
