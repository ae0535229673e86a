using BELDANOR.Enums;
using BELDANOR.Helper;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// The enums the serializers store as codes: each must read back as written, and the codes
    /// already in saved files must keep their meaning. (LoopHelper and Database.XSave/XLoad are
    /// not run here: LoopHelper's static geometries and XSave's LanguageConverter, an
    /// IValueConverter, load WPF assemblies.)
    /// </summary>
    public class GlobalsTests
    {
        private static void RoundTrip<T>(Func<T, string> serialize, Func<string, T> deserialize, params T[] notStored) where T : struct, Enum
        {
            foreach (T value in Enum.GetValues<T>())
            {
                if (notStored.Contains(value))
                    continue;
                Assert.Equal(value, deserialize(serialize(value)));
            }
        }

        [Fact]
        public void OutSourceHelper_MapsTheStoredCodes()
        {
            Assert.Equal("0", OutSourceHelper.Serialize(OutSource.never));
            Assert.Equal("1", OutSourceHelper.Serialize(OutSource.ask));
            Assert.Equal("2", OutSourceHelper.Serialize(OutSource.allways));
            RoundTrip<OutSource>(OutSourceHelper.Serialize, OutSourceHelper.Deserialize);
            Assert.Equal(OutSource.never, OutSourceHelper.Deserialize("7"));
        }

        [Fact]
        public void TypeSerializer_WritesMemberNamesAndReadsThemBack()
        {
            Assert.Equal("xLpContactDock", TypeSerializer.Serialize(xType.xLpContactDock));
            // Kinds without a case are written as "x" (see TypeSerializer).
            RoundTrip<xType>(TypeSerializer.Serialize, TypeSerializer.Deserialize,
                xType.xCable, xType.xDataPin, xType.xDefinition, xType.xMotorDock, xType.xMount, xType.xPin, xType.xRemark);
            Assert.Equal(xType.x, TypeSerializer.Deserialize("xline"));
        }

        [Fact]
        public void SettingsSerializers_RoundTrip()
        {
            RoundTrip<ThemeStyle>(ThemeHelper.Serialize, ThemeHelper.Deserialize);
            RoundTrip<Language>(LanguageSerializer.Serialize, LanguageSerializer.Deserialize);
            RoundTrip<Units>(UnitSerializer.Serialize, UnitSerializer.Deserialize);
            RoundTrip<WireNumeration>(WireNumerationHelper.Serialize, WireNumerationHelper.Deserialize);
            RoundTrip<DescSort>(DescriptionHelper.SortSerialize, DescriptionHelper.SortDeserialize);
            RoundTrip<Bundle>(BundleSerializer.Serialize, BundleSerializer.Deserialize);
            RoundTrip<FunctionListVersion>(FunctionlistSerializer.VersionSerialize, FunctionlistSerializer.VersionDeserialize);
            RoundTrip<FunctionListLvb>(FunctionlistSerializer.LvbSerialize, FunctionlistSerializer.LvbDeserialize);
            RoundTrip<DatapointCommunicationType>(DatapointSerializer.Serialize, DatapointSerializer.Deserialize);
            Assert.Equal("MaterialLightBlue", ThemeHelper.Get(ThemeStyle.MaterialLightBlue));
        }

        [Fact]
        public void EvaluationAndExcelSerializers_KeepTheirCodes()
        {
            RoundTrip<EvaluationType>(EvaluationSerializer.SerializeEvaluationType, EvaluationSerializer.DeserializeEvaluationType, EvaluationType.None);
            RoundTrip<ExcelType>(ExcelSerializer.SerializeExcelType, ExcelSerializer.DeserializeExcelType, ExcelType.None);
            RoundTrip<ExcelOffice>(ExcelSerializer.SerializeOffice, ExcelSerializer.DeserializeOffice);
            // The gaps in the code ranges: 11 is no Excel list, 20 is the first loop list.
            Assert.Equal(ExcelType.None, ExcelSerializer.DeserializeExcelType("11"));
            Assert.Equal("20", EvaluationSerializer.SerializeEvaluationType(EvaluationType.LoopCableList));
        }

        [Fact]
        public void DrawingSerializers_RoundTrip()
        {
            RoundTrip<TextOrientation>(FontSerializer.TextDockSerialize, FontSerializer.TextDockDeserialize);
            RoundTrip<DecorationCustom>(FontSerializer.DecorationSerialize, FontSerializer.DecorationDeserialize);
            RoundTrip<EdgeTextAlign>(EdgeSerializer.TextAlignSerialize, EdgeSerializer.TextAlignDeserialize);
            RoundTrip<InfoOrientation>(OrientationSerializer.InfoOrientationSerialize, OrientationSerializer.InfoOrientationDeserialize);
        }
    }
}
