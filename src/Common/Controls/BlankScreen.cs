/*
 * Provides a borderless window whose canvas shows the back color, with a mid-color zone at its
 * top-left. The zone can be split into a grid that is lit cell by cell. SetDVIZoneInfo must run
 * before GridSegmentation, which fills the zone it creates. The light-point methods then share
 * _grid and _litCount as a stack of lit cells in row-major order. Closing only hides the window.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DrawingColor = System.Drawing.Color;

namespace Common.Controls
{
    /// <summary>
    /// 打屏窗体：背景区域为背景色，中间区域在左上角为中间色，可划分网格逐格点亮
    /// </summary>
    public class BlankScreen : Window
    {
        /// <summary>
        /// 点亮颜色：红（Bgra32）
        /// </summary>
        private const int LitColor = unchecked((int)0xFFFF0000);
        /// <summary>
        /// 背景区域
        /// </summary>
        private readonly Canvas _backZone = new Canvas();
        /// <summary>
        /// 中间区域
        /// </summary>
        private Grid _midZone;
        /// <summary>
        /// 网格，每格一个像素，拉伸到中间区域
        /// </summary>
        private WriteableBitmap _grid;
        /// <summary>
        /// 已点亮的格数
        /// </summary>
        private int _litCount = 0;

        /// <summary>
        /// The back canvas stays the window content for its lifetime; later calls only replace its
        /// children.
        /// </summary>
        public BlankScreen()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            Content = _backZone;
        }

        /// <summary>
        /// 设置背景和中间区域（重新绘制）
        /// </summary>
        public void SetDVIZoneInfo(int backWidth, int backHeight, int midWidth, int midHeight, DrawingColor backColor, DrawingColor midColor)
        {
            Width = backWidth;
            Height = backHeight;
            _backZone.Background = ToBrush(backColor);
            // No Canvas.Left/Top is set, so the zone sits at the canvas origin.
            _midZone = new Grid { Width = midWidth, Height = midHeight, Background = ToBrush(midColor) };
            _backZone.Children.Clear();
            _backZone.Children.Add(_midZone);
            // With no grid, AddLightPoint does nothing until GridSegmentation runs again.
            _grid = null;
            _litCount = 0;
        }

        /// <summary>
        /// 网格划分，所有格不点亮
        /// </summary>
        /// <param name="rows">行数</param>
        /// <param name="columns">列数</param>
        public void GridSegmentation(int rows, int columns)
        {
            // Columns become bitmap width and rows height; each pixel is one cell.
            _grid = new WriteableBitmap(columns, rows, 96, 96, PixelFormats.Bgra32, null);
            _litCount = 0;
            var image = new Image { Source = _grid, Stretch = Stretch.Fill };
            // Nearest-neighbor keeps stretched cells as solid blocks: a 4x2 grid in a 64x32 zone
            // shows 16x16 squares without blurred edges.
            RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.NearestNeighbor);
            _midZone.Children.Clear();
            _midZone.Children.Add(image);
        }

        /// <summary>
        /// 按行顺序点亮后续的格
        /// </summary>
        /// <param name="count">个数</param>
        public void AddLightPoint(int count = 1)
        {
            // Stops at count, without a grid, or once every cell is lit: in a 3x4 grid of 12 cells
            // with 11 lit, AddLightPoint(5) lights only index 11.
            for (int i = 0; i < count && _grid != null && _litCount < _grid.PixelWidth * _grid.PixelHeight; ++i)
            {
                SetCell(_litCount++, LitColor);
            }
        }

        /// <summary>
        /// 熄灭最后点亮的格
        /// </summary>
        public void DeletePonit()
        {
            if (_litCount > 0)
            {
                // Writing 0 makes the cell fully transparent in Bgra32, so the mid color shows
                // again; cells go dark in reverse lighting order.
                SetCell(--_litCount, 0);
            }
        }

        /// <summary>
        /// 熄灭所有格
        /// </summary>
        public void DeletAllPoint()
        {
            if (_grid != null)
            {
                // Rebuilds with the same dimensions, passing height as rows and width as columns,
                // which also resets the lit count.
                GridSegmentation(_grid.PixelHeight, _grid.PixelWidth);
            }
        }

        /// <summary>
        /// 关闭时只隐藏，以便下次Show()
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancelling keeps the window and its zones alive so it can be shown again.
            e.Cancel = true;
            Hide();
        }

        private void SetCell(int index, int color)
        {
            // One 1x1 pixel with stride 4 bytes; index 6 in a width-4 grid lands at x 2, y 1.
            _grid.WritePixels(new Int32Rect(index % _grid.PixelWidth, index / _grid.PixelWidth, 1, 1), new[] { color }, 4, 0);
        }

        private static SolidColorBrush ToBrush(DrawingColor color)
        {
            // Alpha is copied too, so a transparent drawing color stays transparent.
            return new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
        }
    }
}
