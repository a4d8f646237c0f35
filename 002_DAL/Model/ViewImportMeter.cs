using System;

namespace Model
{
    /// <summary>
    /// 导入抄表数据的一行 (Meter_ImportMeterDataFromExcel). The client's import code is absent
    /// (VMeterInport has no OK handler), so no caller names a column yet.
    /// </summary>
    public class ViewImportMeter : ModelBase
    {
        public ViewImportMeter() { }
    }
}
