/*
 * Keeps the inputs and results of several independent engineering calculations: cable cross
 * section, electrical power, current, flow rate coefficient, water flow, heat power of water and
 * air, and mixing temperature. Each input property's setter stores its value and then calls its
 * section's private Changed method. That method recomputes the section's Result property from the
 * current inputs. Result setters raise PropertyChanged so bound views refresh. The sections share
 * no state, and setters may be called in any order; each recalculation uses whatever the other
 * inputs hold at that moment.
 */
using System;
using System.ComponentModel;

namespace BELDANOR.Calculations
{
	/// <summary>
	/// Ref Calculations class
	/// </summary>
	public class RefCalculations : INotifyPropertyChanged
	{
        /// <summary>
        /// construtor
        /// </summary>
        public RefCalculations()
        {

        }

        /// <summary>
        /// crossSectionVoltage
        /// </summary>
        private double crossSectionVoltage { get; set; } = 230;

        #region CrossSection

        /// <summary>
        /// crossSectionMaterial
        /// </summary>
        private Material crossSectionMaterial { get; set; }

        /// <summary>
        /// crossSectionMaterial
        /// </summary>
        [Category("CalculationCrossSection")]
        public Material CrossSectionMaterial
        {
            get { return crossSectionMaterial; }
            // Setting an input stores it and then recalculates at once, so CrossSectionResult
            // always reflects the latest inputs. Apart from the voltage properties, input setters
            // raise no PropertyChanged for themselves.
            set
            {
                crossSectionMaterial = value;
                CrossSectionChanged();
            }
        }

        /// <summary>
        /// crossSectionLength
        /// </summary>
        private double crossSectionLength { get; set; }

        /// <summary>
        /// crossSectionLength
        /// </summary>
        [Category("CalculationCrossSection")]
        public double CrossSectionLength
        {
            get { return crossSectionLength; }
            set
            {
                // Length goes straight into the numerator of every cross-section formula, so the
                // result scales linearly with it; a length of 0 gives a result of 0.
                crossSectionLength = value;
                CrossSectionChanged();
            }
        }

        /// <summary>
        /// crossSectionMains
        /// </summary>
        private Mains crossSectionMains { get; set; }

        /// <summary>
        /// crossSectionMains
        /// </summary>
        [Category("CalculationCrossSection")]
        public Mains CrossSectionMains
        {
            get { return crossSectionMains; }
            set
            {
                // The field is assigned before the voltage is changed, so the recalculation
                // triggered through CrossSectionVoltage already sees the new mains type.
                crossSectionMains = value;
                // Choosing a mains type overwrites any voltage entered earlier: 230 for one-phase
                // and 400 for three-phase. Any other Mains value leaves the voltage as it was.
                // Going through the property raises its change event and recalculates once, and
                // the call below recalculates again with the same inputs.
                if (CrossSectionMains == Mains.OnePhase) CrossSectionVoltage = 230;
                if (CrossSectionMains == Mains.ThreePhase) CrossSectionVoltage = 400;
                CrossSectionChanged();
            }
        }

        /// <summary>
        /// crossSectionVoltage
        /// </summary>
        [Category("CalculationCrossSection")]
        public double CrossSectionVoltage
        {
            get { return crossSectionVoltage; }
            set 
            { 
                crossSectionVoltage = value;
                // Notifying here lets bound views show the voltage that the CrossSectionMains
                // setter assigns automatically.
                OnPropertyChanged("CrossSectionVoltage");
                CrossSectionChanged();
            }
        }

        /// <summary>
        /// crossSectionPower
        /// </summary>
        private double crossSectionPower { get; set; }

        /// <summary>
        /// crossSectionPower
        /// </summary>
        [Category("CalculationCrossSection")]
        public double CrossSectionPower
        {
            get { return crossSectionPower; }
            set
            {
                // Power is multiplied by 1000 inside the formulas, so the formulas take this value
                // in kilowatts.
                crossSectionPower = value;
                CrossSectionChanged();
            }
        }

        /// <summary>
        /// crossSectionCos
        /// </summary>
        private double crossSectionCos { get; set; } = 0.9;

        /// <summary>
        /// crossSectionCos
        /// </summary>
        [Category("CalculationCrossSection")]
        public double CrossSectionCos
        {
            get { return crossSectionCos; }
            set
            {
                // The default of 0.9 is used until a caller sets another power factor; the result
                // is directly proportional to it.
                crossSectionCos = value;
                CrossSectionChanged();
            }
        }

        /// <summary>
        /// crossSectionVoltageDrop
        /// </summary>
        private double crossSectionVoltageDrop { get; set; } = 3;

        /// <summary>
        /// crossSectionVoltageDrop
        /// </summary>
        [Category("CalculationCrossSection")]
        public double CrossSectionVoltageDrop
        {
            get { return crossSectionVoltageDrop; }
            set
            {
                // Entered as a percentage: the formulas divide it by 100 and multiply by the
                // voltage to get the allowed drop in volts. With the default 3 at 230 V, that is
                // 6.9 V.
                crossSectionVoltageDrop = value;
                CrossSectionChanged();
            }
        }

        /// <summary>
        /// crossSectionResult
        /// </summary>
        private double crossSectionResult { get; set; }

        /// <summary>
        /// crossSectionResult
        /// </summary>
        [Category("CalculationCrossSection")]
        [Description("A = 1,732 * L * ((kW * 1000) / (U * 1,732)) * cos φ / (y * Ua)\nA = 2 * L * I * cos φ / (y * Ua)")]
        public double CrossSectionResult
        {
            get { return crossSectionResult; }
            // Only result setters and the voltage setters raise PropertyChanged; the other input
            // setters rely on the recalculation to notify through this setter.
            set { crossSectionResult = value; OnPropertyChanged("CrossSectionResult"); }
        }

        /// <summary>
        /// CrossSectionChanged
        /// </summary>
        private void CrossSectionChanged()
        {
            // Chooses one of four formulas by mains type and material: 58 is used for copper and
            // 37 for aluminium as the conductivity factor. Every branch that assigns a result
            // returns immediately. If the voltage or the voltage drop is 0, double division yields
            // infinity or NaN rather than an exception.
            try
            {
                if (CrossSectionMains == Mains.ThreePhase)
                {
                    if (CrossSectionMaterial == Material.Copper)
                    {
                        // The two 1.732 factors cancel, so this equals
                        // L·P·1000·cos/(58·drop/100·U²). Example: L=100, P=10, U=400, cos=0.9,
                        // drop=3 gives 2500·0.9=2250 over 58·0.03·400=696, about 3.23.
                        CrossSectionResult = 1.732 * CrossSectionLength * ((CrossSectionPower * 1000) / (CrossSectionVoltage * 1.732)) * CrossSectionCos / (58 * CrossSectionVoltageDrop / 100 * CrossSectionVoltage);
                        return;
                    }
                    else if (CrossSectionMaterial == Material.Aluminium)
                    {
                        // Same as the copper branch with 37 in place of 58, so for equal inputs
                        // the result is 58/37, about 1.57 times larger (the example above gives
                        // about 5.07).
                        CrossSectionResult = 1.732 * CrossSectionLength * ((CrossSectionPower * 1000) / (CrossSectionVoltage * 1.732)) * CrossSectionCos / (37 * CrossSectionVoltageDrop / 100 * CrossSectionVoltage);
                        return;
                    }
                }
                else if (CrossSectionMains == Mains.OnePhase)
                {
                    if(CrossSectionMaterial == Material.Copper)
                    {
                        // The one-phase formula doubles the length for the return conductor and
                        // divides power by the voltage only. Example: L=50, P=2, U=230, cos=0.9,
                        // drop=3 gives 100·8.696·0.9≈782.6 over 58·0.03·230=400.2, about 1.96.
                        CrossSectionResult = 2 * CrossSectionLength * ((CrossSectionPower * 1000) / CrossSectionVoltage) * CrossSectionCos / (58 * CrossSectionVoltageDrop / 100 * CrossSectionVoltage);
                        return;
                    }
                    else if (CrossSectionMaterial == Material.Aluminium)
                    {
                        // Aluminium one-phase uses the factor 37, so the example above becomes
                        // about 3.06.
                        CrossSectionResult = 2 * CrossSectionLength * ((CrossSectionPower * 1000) / CrossSectionVoltage) * CrossSectionCos / (37 * CrossSectionVoltageDrop / 100 * CrossSectionVoltage);
                        return;
                    }
                }
                // Reached only when the mains type or material matches none of the handled
                // combinations; the result is then reset to 0 instead of keeping a stale value.
                CrossSectionResult = 0;
            }
            catch { CrossSectionResult = 0; }
        }

        #endregion

        #region Power

        /// <summary>
        /// powerMains
        /// </summary>
        private Mains powerMains { get; set; }

        /// <summary>
        /// powerVoltage
        /// </summary>
        private double powerVoltage { get; set; } = 230;

        /// <summary>
        /// powerMains
        /// </summary>
        [Category("CalculationPower")]
        public Mains PowerMains
        {
            get { return powerMains; }
            set
            {
                // As in the cross-section section, the field is set before the voltage, so the
                // recalculation triggered by PowerVoltage uses the new mains type.
                powerMains = value;
                // Overwrites the voltage with 230 or 400. The PowerVoltage setter notifies and
                // recalculates, and PowerChanged below runs once more.
                if (PowerMains == Mains.OnePhase) PowerVoltage = 230;
                if (PowerMains == Mains.ThreePhase) PowerVoltage = 400;
                PowerChanged();
            }
        }

        /// <summary>
        /// powerVoltage
        /// </summary>
        [Category("CalculationPower")]
        public double PowerVoltage
        {
            get { return powerVoltage; }
            set 
            {
                powerVoltage = value;
                // Notifying lets views pick up the voltage that PowerMains sets automatically.
                OnPropertyChanged("PowerVoltage");
                PowerChanged();
            }
        }

        /// <summary>
        /// powerCurrent
        /// </summary>
        private double powerCurrent { get; set; }

        /// <summary>
        /// powerCurrent
        /// </summary>
        [Category("CalculationPower")]
        public double PowerCurrent
        {
            get { return powerCurrent; }
            set
            {
                // Current is used as entered; the result divides by 1000, so with amperes and
                // volts it comes out in kilowatts.
                powerCurrent = value;
                PowerChanged();
            }
        }

        /// <summary>
        /// powerResult
        /// </summary>
        private double powerResult { get; set; }

        /// <summary>
        /// powerResult
        /// </summary>
        [Category("CalculationPower")]
        [Description("P = U * I * 1,73\nP = U * I")]
        public double PowerResult
        {
            get { return powerResult; }
            set { powerResult = value; OnPropertyChanged("PowerResult"); }
        }

        /// <summary>
        /// PowerChanged
        /// </summary>
        private void PowerChanged()
        {
            try
            {
                // Example three-phase: U=400, I=10 gives 400·10·1.73/1000 = 6.92. Example
                // one-phase: U=230, I=10 gives 2.3.
                if (PowerMains == Mains.ThreePhase)
                {
                    PowerResult = PowerVoltage * PowerCurrent * 1.73 / 1000;
                    return;
                }
                else if (PowerMains == Mains.OnePhase)
                {
                    PowerResult = PowerVoltage * PowerCurrent / 1000;
                    return;
                }
                // Reached for a Mains value that is neither OnePhase nor ThreePhase; the result is
                // reset to 0.
                PowerResult = 0;
            }
            catch { PowerResult = 0; }
        }

        #endregion

        #region Current

        /// <summary>
        /// currentMains
        /// </summary>
        private Mains currentMains { get; set; }

        /// <summary>
        /// currentMains
        /// </summary>
        [Category("CalculationCurrent")]
        public Mains CurrentMains
        {
            get { return currentMains; }
            set
            {
                // The field is assigned first so that the recalculation triggered through
                // CurrentVoltage uses the new mains type.
                currentMains = value;
                // Selecting a mains type replaces the voltage with 230 or 400. The voltage setter
                // notifies and recalculates, then CurrentChanged runs again.
                if (CurrentMains == Mains.OnePhase) CurrentVoltage = 230;
                if (CurrentMains == Mains.ThreePhase) CurrentVoltage = 400;
                CurrentChanged();
            }
        }

        /// <summary>
        /// currentVoltage
        /// </summary>
        private double currentVoltage { get; set; } = 230;

        /// <summary>
        /// currentVoltage
        /// </summary>
        [Category("CalculationCurrent")]
        public double CurrentVoltage
        {
            get { return currentVoltage; }
            // Notifies so views show the automatically assigned voltage, then recalculates.
            set { currentVoltage = value; OnPropertyChanged("CurrentVoltage"); CurrentChanged(); }
        }

        /// <summary>
        /// currentPower
        /// </summary>
        private double currentPower { get; set; }

        /// <summary>
        /// currentPower
        /// </summary>
        [Category("CalculationCurrent")]
        public double CurrentPower
        {
            get { return currentPower; }
            // Power is multiplied by 1000 in CurrentChanged, so it is taken in kilowatts here,
            // matching CrossSectionPower.
            set { currentPower = value; CurrentChanged(); }
        }

        /// <summary>
        /// currentResult
        /// </summary>
        private double currentResult { get; set; }

        /// <summary>
        /// currentResult
        /// </summary>
        [Category("CalculationCurrent")]
        [Description("I = P / (U*1,73)\nI = P / U")]
        public double CurrentResult
        {
            get { return currentResult; }
            set 
            { 
                currentResult = value;
                OnPropertyChanged("CurrentResult");
            }
        }

        /// <summary>
        /// CurrentChanged
        /// </summary>
        private void CurrentChanged()
        {
            try
            {
                // This is the inverse of PowerChanged. Example three-phase: P=10, U=400 gives
                // 10000/(400·1.73)=10000/692, about 14.45. Example one-phase: P=2.3, U=230 gives
                // 10. A voltage of 0 yields infinity, or NaN when the power is also 0.
                if (CurrentMains == Mains.ThreePhase)
                {
                    CurrentResult = CurrentPower * 1000 / (CurrentVoltage * 1.73);
                    return;
                }
                if (CurrentMains == Mains.OnePhase)
                {
                    CurrentResult = CurrentPower * 1000 / CurrentVoltage;
                    return;
                }
                // Fallback for any unhandled Mains value, as in the other electrical sections.
                CurrentResult = 0;
            }
            catch { CurrentResult = 0; }
        }

        #endregion

        #region FlowRateCoefficient

        /// <summary>
        /// flowRateCoefficientVolumeFlow
        /// </summary>
        private double flowRateCoefficientVolumeFlow { get; set; }

        /// <summary>
        /// flowRateCoefficientVolumeFlow
        /// </summary>
        [Category("CalculationFlowRateCoefficient")]
        public double FlowRateCoefficientVolumeFlow
        {
            get { return flowRateCoefficientVolumeFlow; }
            // Either input triggers a full recalculation; there is no mains or material choice in
            // this section.
            set { flowRateCoefficientVolumeFlow = value; FlowRateCoefficientChanged(); }
        }

        /// <summary>
        /// flowRateCoefficientMaxDifferentialPressure
        /// </summary>
        private double flowRateCoefficientMaxDifferentialPressure { get; set; }

        /// <summary>
        /// flowRateCoefficientMaxDifferentialPressure
        /// </summary>
        [Category("CalculationFlowRateCoefficient")]
        public double FlowRateCoefficientMaxDifferentialPressure
        {
            get { return flowRateCoefficientMaxDifferentialPressure; }
            set { flowRateCoefficientMaxDifferentialPressure = value; FlowRateCoefficientChanged(); }
        }

        /// <summary>
        /// flowRateCoefficientResult
        /// </summary>
        private double flowRateCoefficientResult { get; set; }

        /// <summary>
        /// flowRateCoefficientResult
        /// </summary>
        [Category("CalculationFlowRateCoefficient")]
        [Description("KV = V * SQRT(100 / p)")]
        public double FlowRateCoefficientResult
        {
            get { return flowRateCoefficientResult; }
            set { flowRateCoefficientResult = value; OnPropertyChanged("FlowRateCoefficientResult"); }
        }

        /// <summary>
        /// FlowRateCoefficientChanged
        /// </summary>
        private void FlowRateCoefficientChanged()
        {
            try
            {
                // Example: V=10, p=25 gives √(100/25)=2, so Kv=20; at p=100 the result equals V. A
                // pressure of 0 makes 100/0 positive infinity, and a volume flow of 0 with it
                // gives NaN. Both are stored as they are, since double arithmetic does not throw.
                FlowRateCoefficientResult = FlowRateCoefficientVolumeFlow * Math.Sqrt(100 / FlowRateCoefficientMaxDifferentialPressure);
            }
            catch { FlowRateCoefficientResult = 0; }
        }

        #endregion

        #region Flow

        /// <summary>
        /// flowDeltaT
        /// </summary>
        private double flowDeltaT { get; set; }

        /// <summary>
        /// flowDeltaT
        /// </summary>
        [Category("CalculationFlow")]
        public double FlowDeltaT
        {
            get { return flowDeltaT; }
            set 
            { 
                flowDeltaT = value;
                // Recalculates with the current FlowPower; until both inputs are set, a zero ΔT
                // makes the result infinity or NaN.
                FlowChanged();
            }
        }
        
        /// <summary>
        /// flowPower
        /// </summary>
        private double flowPower { get; set; }

        /// <summary>
        /// flowPower
        /// </summary>
        [Category("CalculationFlow")]
        public double FlowPower
        {
            get { return flowPower; }
            set 
            { 
                flowPower = value;
                FlowChanged();
            }
        }

        /// <summary>
        /// flowResult
        /// </summary>
        private double flowResult { get; set; }

        /// <summary>
        /// flowResult
        /// </summary>
        [Category("CalculationFlow")]
        [Description("V = (Q * 3600) / ( 4,185\u2009kJ/(kg·K) * 983,2kg/m³ * ΔT )")]
        public double FlowResult
        {
            get { return flowResult; }
            set 
            { 
                flowResult = value;
                OnPropertyChanged("FlowResult");
            }
        }

        /// <summary>
        /// FlowChanged
        /// </summary>
        private void FlowChanged()
        {
            try
            {
                // 4185·0.9832 ≈ 4114.7 is the same product as 4.185·983.2 in the Description, with
                // the factors of 1000 moved between them. Example: Q=10, ΔT=20 gives
                // 36000/82293.8, about 0.4375. This is the inverse of HeatPowerWaterChanged.
                FlowResult = FlowPower * 3600 / (4185 * FlowDeltaT * 0.9832);
            }
            catch { FlowResult = 0; }
        }

        #endregion

        #region HeatPowerWater

        /// <summary>
        /// heatPowerWaterDeltaT
        /// </summary>
        private double heatPowerWaterDeltaT { get; set; }

        /// <summary>
        /// heatPowerWaterDeltaT
        /// </summary>
        [Category("CalculationHeatPowerWater")]
        public double HeatPowerWaterDeltaT
        {
            get { return heatPowerWaterDeltaT; }
            set 
            { 
                heatPowerWaterDeltaT = value;
                // Recalculates immediately; with the volume flow still 0 the result is 0.
                HeatPowerWaterChanged();
            }
        }

        /// <summary>
        /// heatPowerWaterVolumeFlow
        /// </summary>
        private double heatPowerWaterVolumeFlow { get; set; }

        /// <summary>
        /// heatPowerWaterVolumeFlow
        /// </summary>
        [Category("CalculationHeatPowerWater")]
        public double HeatPowerWaterVolumeFlow
        {
            get { return heatPowerWaterVolumeFlow; }
            set 
            { 
                heatPowerWaterVolumeFlow = value;
                HeatPowerWaterChanged();
            }
        }

        /// <summary>
        /// heatPowerWaterResult
        /// </summary>
        private double heatPowerWaterResult { get; set; }

        /// <summary>
        /// heatPowerWaterResult
        /// </summary>
        [Category("CalculationHeatPowerWater")]
        [Description("Q = V * 4,185\u2009kJ/(kg·K) * 983,2kg/m³ * ΔT / 3600")]
        public double HeatPowerWaterResult
        {
            get { return heatPowerWaterResult; }
            set 
            { 
                heatPowerWaterResult = value;
                OnPropertyChanged("HeatPowerWaterResult");
            }
        }

        /// <summary>
        /// HeatPowerWaterChanged
        /// </summary>
        private void HeatPowerWaterChanged()
        {
            try
            {
                // Uses the same 4185·0.9832 product as FlowChanged. Example: ΔT=20, V=0.4375 gives
                // 8.75·4114.7/3600, about 10.0, which reproduces the Q from the flow example. Only
                // multiplication and division by a constant are involved, so no input can cause a
                // division by zero here.
                HeatPowerWaterResult = HeatPowerWaterDeltaT * HeatPowerWaterVolumeFlow * 4185 * 0.9832 / 3600;
            }
            catch { HeatPowerWaterResult = 0; }
        }

        #endregion

        #region HeatPowerAir

        /// <summary>
        /// heatPowerAirDeltaT
        /// </summary>
        private double heatPowerAirDeltaT { get; set; }

        /// <summary>
        /// heatPowerAirDeltaT
        /// </summary>
        [Category("CalculationHeatPowerAir")]
        public double HeatPowerAirDeltaT
        {
            get { return heatPowerAirDeltaT; }
            set 
            { 
                heatPowerAirDeltaT = value;
                // Recalculates immediately; any zero input gives a result of 0.
                HeatPowerAirChanged();
            }
        }

        /// <summary>
        /// heatPowerAirVolumeFlow
        /// </summary>
        private double heatPowerAirVolumeFlow { get; set; }

        /// <summary>
        /// heatPowerAirVolumeFlow
        /// </summary>
        [Category("CalculationHeatPowerAir")]
        public double HeatPowerAirVolumeFlow
        {
            get { return heatPowerAirVolumeFlow; }
            set 
            { 
                heatPowerAirVolumeFlow = value;
                HeatPowerAirChanged();
            }
        }

        /// <summary>
        /// heatPowerAirResult
        /// </summary>
        private double heatPowerAirResult { get; set; }

        /// <summary>
        /// heatPowerAirResult
        /// </summary>
        [Category("CalculationHeatPowerAir")]
        [Description("Q = V * 1,005\u2009kJ/(kg·K) * 1,2041kg/m³ * ΔT / 3600")]
        public double HeatPowerAirResult
        {
            get { return heatPowerAirResult; }
            set 
            { 
                heatPowerAirResult = value;
                OnPropertyChanged("HeatPowerAirResult");
            }
        }

        /// <summary>
        /// HeatPowerAirChanged
        /// </summary>
        private void HeatPowerAirChanged()
        {
            try
            {
                // 1005·0.0012041 ≈ 1.2101 equals 1.005·1.2041 from the Description, with the
                // factors of 1000 moved between them. Example: ΔT=10, V=1000 gives
                // 10·1000·1.2101/3600, about 3.36.
                HeatPowerAirResult = HeatPowerAirDeltaT * HeatPowerAirVolumeFlow * 1005 * 0.0012041 / 3600;
            }
            catch { HeatPowerAirResult = 0; }
        }

        #endregion

        #region MixingTemperature

        /// <summary>
        /// mixingTemperatureVolume1
        /// </summary>
        private double mixingTemperatureVolume1 { get; set; }

        /// <summary>
        /// mixingTemperatureVolume1
        /// </summary>
        [Category("CalculationMixingTemperature")]
        public double MixingTemperatureVolume1
        {
            get { return mixingTemperatureVolume1; }
            set
            {
                mixingTemperatureVolume1 = value;
                // Each of the four inputs recalculates both mixing results.
                MixingTemperatureChanged();
            }
        }

        /// <summary>
        /// mixingTemperatureTemperature1
        /// </summary>
        private double mixingTemperatureTemperature1 { get; set; }

        /// <summary>
        /// mixingTemperatureTemperature1
        /// </summary>
        [Category("CalculationMixingTemperature")]
        public double MixingTemperatureTemperature1
        {
            get { return mixingTemperatureTemperature1; }
            set
            {
                mixingTemperatureTemperature1 = value;
                MixingTemperatureChanged();
            }
        }

        /// <summary>
        /// mixingTemperatureVolume2
        /// </summary>
        private double mixingTemperatureVolume2 { get; set; }

        /// <summary>
        /// mixingTemperatureVolume2
        /// </summary>
        [Category("CalculationMixingTemperature")]
        public double MixingTemperatureVolume2
        {
            get { return mixingTemperatureVolume2; }
            set
            {
                mixingTemperatureVolume2 = value;
                MixingTemperatureChanged();
            }
        }

        /// <summary>
        /// mixingTemperatureTemperature2
        /// </summary>
        private double mixingTemperatureTemperature2 { get; set; }

        /// <summary>
        /// mixingTemperatureTemperature2
        /// </summary>
        [Category("CalculationMixingTemperature")]
        public double MixingTemperatureTemperature2
        {
            get { return mixingTemperatureTemperature2; }
            set
            {
                mixingTemperatureTemperature2 = value;
                MixingTemperatureChanged();
            }
        }

        /// <summary>
        /// mixingTemperatureVolumeResult
        /// </summary>
        private double mixingTemperatureVolumeResult { get; set; }

        /// <summary>
        /// mixingTemperatureVolumeResult
        /// </summary>
        [Category("CalculationMixingTemperature")]
        public double MixingTemperatureVolumeResult
        {
            get { return mixingTemperatureVolumeResult; }
            set { mixingTemperatureVolumeResult = value; OnPropertyChanged("MixingTemperatureVolumeResult"); }
        }

        /// <summary>
        /// mixingTemperatureTemperatureResult
        /// </summary>
        private double mixingTemperatureTemperatureResult { get; set; }

        /// <summary>
        /// mixingTemperatureTemperatureResult
        /// </summary>
        [Category("CalculationMixingTemperature")]
        [Description("T = (V1*T1 + V2*T2) / (V1+V2)")]
        public double MixingTemperatureTemperatureResult
        {
            get { return mixingTemperatureTemperatureResult; }
            set { mixingTemperatureTemperatureResult = value; OnPropertyChanged("MixingTemperatureTemperatureResult"); }
        }

        /// <summary>
        /// MixingTemperatureChanged
        /// </summary>
        private void MixingTemperatureChanged()
        {
            try
            {
                // The total volume is computed first and also serves as the divisor of the
                // weighted mean below.
                MixingTemperatureVolumeResult = MixingTemperatureVolume1 + MixingTemperatureVolume2;
                // Volume-weighted mean. Example: V1=100, T1=60, V2=50, T2=30 gives (6000+1500)/150
                // = 50, with a total volume of 150. If both volumes are 0 the division is 0/0, so
                // the temperature becomes NaN.
                MixingTemperatureTemperatureResult = ((MixingTemperatureVolume1 * MixingTemperatureTemperature1) + (MixingTemperatureVolume2 * MixingTemperatureTemperature2) )/ (MixingTemperatureVolume1 + MixingTemperatureVolume2);
            }
            catch { 
                // Both results are reset together, so a view never shows a volume from a new input
                // next to a temperature from old ones.
                MixingTemperatureVolumeResult = 0;
                MixingTemperatureTemperatureResult = 0;
            }
        }

        #endregion

        /// <summary>
        /// Raised by OnPropertyChanged for every result property and for the three voltage
        /// properties.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The null-conditional call skips raising when no handler is attached, and the event
            // passes the given name unchanged to subscribers.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
