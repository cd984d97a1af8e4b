using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
namespace SolteFen.Underground.PrireNo
{
  /// <summary>
  /// Contract for a layer property page: the layer is set first, then InitProperty fills the page,
  /// and Submit applies the edits.
  /// </summary>
  public   interface IPropertyPage
    {
        /// <summary>
        /// 图层
      /// </summary>
      ILayer pLayer
      {
          get;
          set;
      }
      /// <summary>
      /// 初始化
      /// </summary>
        void InitProperty();
      /// <summary>
      /// 应用属性
      /// </summary>
      /// <returns>是否应用</returns>
      bool Submit();
    }
}
