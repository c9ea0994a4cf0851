/*
 * Lists the smart-setting steps; the example program parses its second argument into one by member
 * name and passes it to the DVI hit-screen display and exit calls.
 */
namespace Common.SmartSetting.Enum
{
    /// <summary>
    /// 智能设置步骤
    /// </summary>
    public enum AutoSetStepType
    {
        FoundLongestLine,
        AdjaceScan,
        DetermineLoadComp,
        DetermineLoadCompByCoordinate,
        PictureDectection,
        RGBMapping,
        AdcTest,
        ChannelChoice,
        ADJScanLine,
        ScanTypeAndBank,
        PointDistribute,
        TestWiring,
        TestDataCable,
        DisplayDirection,
        TestModuleRedAndBlue,
        TestModRnBnFineAdjustment,
        DrawPointMap,
        SetFinished,
    }
}
