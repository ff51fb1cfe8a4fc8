// Stand-in for the machine's camera library (aoi.Camera), a device; it is not the real one and
// holds only the image scale that this plug-in reads.
// 设备相机库(aoi.Camera)的替代品，并非真实的库，只提供本插件读取的图像比例。
namespace aoi.Camera
{
    /// <summary>
    /// Image of the panel taken over several fields of view. 多视野拍摄的面板图像。
    /// </summary>
    public class MultiFovBroadImage
    {
        /// <summary>
        /// The one shared instance. 唯一共享实例。
        /// </summary>
        private static MultiFovBroadImage _instance;

        /// <summary>
        /// Get the shared instance, a MergeImage made on the first call. 获得共享实例，首次调用时创建MergeImage。
        /// </summary>
        public static MultiFovBroadImage GetInstance()
        {
            if (_instance == null)
            {
                _instance = new MergeImage();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Merged image of the panel. 合成后的面板图像。
    /// </summary>
    public class MergeImage : MultiFovBroadImage
    {
        /// <summary>
        /// Scale between panel units and image units. 面板单位与图像单位之间的比例。
        /// </summary>
        public double _scale = 1;
    }
}
