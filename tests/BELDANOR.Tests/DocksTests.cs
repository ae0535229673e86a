using BELDANOR.Calculations;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// The electrical and HVAC formulas of the calculations page (Calculations/RefCalculations, the
    /// object its property grid edits). Dictionary's copies of these formulas live in WPF click
    /// handlers, and DropDown's Dropdown.config save and load in a WPF Page: neither loads here.
    /// IF_SQLITE_ARTICLE's article paths are tested in DataModelStoreTests.
    /// </summary>
    public class DocksTests
    {
        [Fact]
        public void CrossSection_ThreePhaseCopper_AndAluminiumNeedsTheLargerSection()
        {
            var calc = new RefCalculations { CrossSectionLength = 50, CrossSectionPower = 10, CrossSectionMains = Mains.ThreePhase };

            // A = 1.732 * L * I * cos / (58 * 3 % * U) with I = 10 kW / (400 V * 1.732)
            Assert.Equal(400, calc.CrossSectionVoltage);
            Assert.Equal(1.6164, calc.CrossSectionResult, 3);
            double copper = calc.CrossSectionResult;

            calc.CrossSectionMaterial = Material.Aluminium;
            Assert.Equal(copper * 58 / 37, calc.CrossSectionResult, 6);
        }

        [Fact]
        public void CrossSection_OnePhase_UsesTheOutAndBackLength()
        {
            var calc = new RefCalculations { CrossSectionMains = Mains.ThreePhase };
            calc.CrossSectionLength = 20;
            calc.CrossSectionPower = 2;
            calc.CrossSectionMains = Mains.OnePhase;

            Assert.Equal(230, calc.CrossSectionVoltage);
            Assert.Equal(2 * 20 * (2000 / 230.0) * 0.9 / (58 * 0.03 * 230), calc.CrossSectionResult, 6);
        }

        [Fact]
        public void PowerAndCurrent_ThreePhaseAndOnePhase()
        {
            var calc = new RefCalculations { PowerCurrent = 16, PowerMains = Mains.ThreePhase };
            Assert.Equal(11.072, calc.PowerResult, 6);
            calc.PowerMains = Mains.OnePhase;
            Assert.Equal(3.68, calc.PowerResult, 6);

            var changed = new List<string>();
            calc.PropertyChanged += (_, e) => changed.Add(e.PropertyName);
            calc.CurrentPower = 11.072;
            calc.CurrentMains = Mains.ThreePhase;
            Assert.Equal(16, calc.CurrentResult, 6);
            // The editor shows the voltage that the mains switch set in code.
            Assert.Contains("CurrentVoltage", changed);
        }

        [Fact]
        public void HeatPowerWater_AndVolumeFlow_AreInverse()
        {
            var calc = new RefCalculations { HeatPowerWaterDeltaT = 20, HeatPowerWaterVolumeFlow = 1 };
            Assert.Equal(20 * 4185 * 0.9832 / 3600, calc.HeatPowerWaterResult, 6);

            calc.FlowDeltaT = 20;
            calc.FlowPower = calc.HeatPowerWaterResult;
            Assert.Equal(1, calc.FlowResult, 6);
        }

        [Fact]
        public void HeatPowerAir_KvValue_AndMixingTemperature()
        {
            var calc = new RefCalculations { HeatPowerAirDeltaT = 10, HeatPowerAirVolumeFlow = 3600 };
            Assert.Equal(10 * 1005 * 0.0012041, calc.HeatPowerAirResult, 6);

            calc.FlowRateCoefficientMaxDifferentialPressure = 25;
            calc.FlowRateCoefficientVolumeFlow = 2;
            Assert.Equal(4, calc.FlowRateCoefficientResult, 6);

            calc.MixingTemperatureVolume1 = 1;
            calc.MixingTemperatureTemperature1 = 20;
            calc.MixingTemperatureVolume2 = 3;
            calc.MixingTemperatureTemperature2 = 60;
            Assert.Equal(4, calc.MixingTemperatureVolumeResult);
            Assert.Equal(50, calc.MixingTemperatureTemperatureResult, 6);
        }
    }
}
