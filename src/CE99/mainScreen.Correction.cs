/*
 * Computes adjustment bytes for 16 channels in the flash image held by
 * channelSettingForm.m_ceRomDataObj, which every method here reads or writes as shared state.
 * correctionCalculation first reads five reference frequencies per table and the fixed five-byte
 * level tables. For each channel it then derives two frequencies, interpolates each level table
 * with getAnswerbydbl, and writes six bytes back at that channel's offsets. The deviation and
 * balance tables are fetched inside the loop because their choice depends on the channel's own
 * fields. Smaller helpers round toward zero, parse display strings into doubles, map the letters B
 * to Q to indices, and run a fixed sequence of setting updates.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;

namespace CE99
{
    //******************************************************************
    /// <summary>
    /// クラス
    /// </summary>
    //******************************************************************
    public partial class mainScreen : System.Windows.Forms.Form
    {
        /// <summary>
        /// 決定ボタン(補正値計算)
        /// </summary>
        #region correctionCalculation
        private void correctionCalculation()
        {
            #region 宣言Module
            // All reference data is read before any channel is touched, and then channels 2 to 17
            // are processed in turn. Each channel writes at offsets 43 to 48 from its base. Those
            // bytes lie apart from every offset read (27, 28, 32, 36, 38) and from the tables at
            // 658 and above. So no write feeds a later read, and the order of channels does not
            // change the result.
            int iChannel = 0;
            ushort usMainFreq = 0;
            byte btMainData = 0;
            ushort usTxLowFreq = 0;
            ushort usTxLowMiddleFreq = 0;
            ushort usTxCenterFreq = 0;
            ushort usTxHighMiddleFreq = 0;
            ushort usTxHighFreq = 0;
            byte btTuneLowData = 0;
            byte btTuneLowMiddleData = 0;
            byte btTuneCenterData = 0;
            byte btTuneHighMiddleData = 0;
            byte btTuneHighData = 0;
            byte btHighLowData = 0;
            byte btHighLowMiddleData = 0;
            byte btHighCenterData = 0;
            byte btHighHighMiddleData = 0;
            byte btHighHighData = 0;
            byte btLowLowData = 0;
            byte btLowLowMiddleData = 0;
            byte btLowCenterData = 0;
            byte btLowHighMiddleData = 0;
            byte btLowHighData = 0;
            byte btWideNarrow = 0;
            byte btMaxLowData = 0;
            byte btMaxLowMiddleData = 0;
            byte btMaxCenterData = 0;
            byte btMaxHighMiddleData = 0;
            byte btMaxHighData = 0;
            byte btDCLowData = 0;
            byte btDCLowMiddleData = 0;
            byte btDCCenterData = 0;
            byte btDCHighMiddleData = 0;
            byte btDCHighData = 0;
            byte btBlanceLowData = 0;
            byte btBlanceLowMiddleData = 0;
            byte btBlanceCenterData = 0;
            byte btBlanceHighMiddleData = 0;
            byte btBlanceHighData = 0;
            double dblTxLowFreq = 0;
            double dblTxLowMiddleFreq = 0;
            double dblTxCenterFreq = 0;
            double dblTxHighMiddleFreq = 0;
            double dblTxHighFreq = 0;
            double dblMainFreq = 0;
            byte btLWRec = 0;
            byte btLMWRec = 0;
            byte btCWRec = 0;
            byte btHMWRec = 0;
            byte btHWRec = 0;
            byte btMainTypeData = 0;
            byte btTxLowStep = 0;
            byte btTxLowMiddleStep = 0;
            byte btTxCenterStep = 0;
            byte btTxHighMiddleStep = 0;
            byte btTxHighStep = 0;
            byte btMainStepData = 0;
            // Step sizes are indexed by the step fields read from flash. An index outside 0 to 4
            // makes the lookup throw IndexOutOfRangeException. Entries 0 and 4 hold the same
            // value, so those two indices scale identically.
            double[] dblArrStepValue = { 0.00625, 0.005, 0.003125, 0.0025, 0.00625 };

            // Per-channel working values; every loop iteration overwrites them.
            ushort usFrqData = 0;
            byte btTypeData = 0;
            byte btStepData = 0;
            double dblFrqData = 0;

            ushort usTuneLowFreq = 0;
            ushort usTuneLowMiddleFreq = 0;
            ushort usTuneCenterFreq = 0;
            ushort usTuneHighMiddleFreq = 0;
            ushort usTuneHighFreq = 0;
            byte btLNRec = 0;
            byte btLMNRec = 0;
            byte btCNRec = 0;
            byte btHMNRec = 0;
            byte btHNRec = 0;
            byte btTuneLowStep = 0;
            byte btTuneLowMiddleStep = 0;
            byte btTuneCenterStep = 0;
            byte btTuneHighMiddleStep = 0;
            byte btTuneHighStep = 0;
            double dblTuneLowFreq = 0;
            double dblTuneLowMiddleFreq = 0;
            double dblTuneCenterFreq = 0;
            double dblTuneHighMiddleFreq = 0;
            double dblTuneHighFreq = 0;
            #endregion

            // This frequency offset is added to the tune points and to each channel's second
            // frequency, but not to the Tx points or the main frequency. Worked: a stored 250
            // becomes 2.5 after the division below, and -2.5 when m_iBandNum is 0.
            int iCorrection = channelSettingForm.m_ceRomDataObj.Get2byteFlashData((int)SETTINGADDRESS.STEPDit, 0, 16);
            // Going through the string only turns the integer into a double with the same value.
            double dblCorrectionData = double.Parse(iCorrection.ToString());

            dblCorrectionData = dblCorrectionData / 100;

            // Only band 0 negates the offset. Any other band number leaves it non-negative,
            // because the stored value is read as an unsigned 16-bit quantity.
            if (m_iBandNum == 0)
            {
                dblCorrectionData = dblCorrectionData * -1;
            }

            // There are five tune reference points, low to high, with records five bytes apart.
            // Each is a 16-bit part at 659, 664, ... combined with the value read from the byte
            // before it (658, 663, ...) with arguments 1, 1.
            usTuneLowFreq = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(659, 0, 16);
            usTuneLowMiddleFreq = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(664, 0, 16);
            usTuneCenterFreq = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(669, 0, 16);
            usTuneHighMiddleFreq = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(674, 0, 16);
            usTuneHighFreq = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(679, 0, 16);
            btLNRec = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 1, 1);
            btLMNRec = channelSettingForm.m_ceRomDataObj.GetFlashData(663, 1, 1);
            btCNRec = channelSettingForm.m_ceRomDataObj.GetFlashData(668, 1, 1);
            btHMNRec = channelSettingForm.m_ceRomDataObj.GetFlashData(673, 1, 1);
            btHNRec = channelSettingForm.m_ceRomDataObj.GetFlashData(678, 1, 1);
            // All five tune step indices come from the same read of 658 with arguments 6, 2, so
            // the five tune points share one step size.
            btTuneLowStep = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 6, 2);
            btTuneLowMiddleStep = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 6, 2);
            btTuneCenterStep = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 6, 2);
            btTuneHighMiddleStep = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 6, 2);
            btTuneHighStep = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 6, 2);

            // The full count is the high value × 65536 plus the 16-bit part, scaled by the step
            // size and then shifted by the offset. Worked: high value 1, 16-bit part 8192 and step
            // index 0 give 73728 × 0.00625 = 460.8, and with a -2.5 offset 458.3. These sums are
            // not truncated, unlike the Tx points below.
            dblTuneLowFreq = ((btLNRec * 65536) + usTuneLowFreq) * dblArrStepValue[btTuneLowStep] + dblCorrectionData;
            dblTuneLowMiddleFreq = ((btLMNRec * 65536) + usTuneLowMiddleFreq) * dblArrStepValue[btTuneLowMiddleStep] + dblCorrectionData;
            dblTuneCenterFreq = ((btCNRec * 65536) + usTuneCenterFreq) * dblArrStepValue[btTuneCenterStep] + dblCorrectionData;
            dblTuneHighMiddleFreq = ((btHMNRec * 65536) + usTuneHighMiddleFreq) * dblArrStepValue[btTuneHighMiddleStep] + dblCorrectionData;
            dblTuneHighFreq = ((btHNRec * 65536) + usTuneHighFreq) * dblArrStepValue[btTuneHighStep] + dblCorrectionData;

            // The Tx reference points use the same layout at 661, 666, .... Their high value comes
            // from the same bytes as the tune points, read with arguments 0, 1, and a shared step
            // index comes from 658 with arguments 4, 2.
            usTxLowFreq = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(661, 0, 16);
            usTxLowMiddleFreq = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(666, 0, 16);
            usTxCenterFreq = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(671, 0, 16);
            usTxHighMiddleFreq = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(676, 0, 16);
            usTxHighFreq = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(681, 0, 16);
            btLWRec = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 0, 1);
            btLMWRec = channelSettingForm.m_ceRomDataObj.GetFlashData(663, 0, 1);
            btCWRec = channelSettingForm.m_ceRomDataObj.GetFlashData(668, 0, 1);
            btHMWRec = channelSettingForm.m_ceRomDataObj.GetFlashData(673, 0, 1);
            btHWRec = channelSettingForm.m_ceRomDataObj.GetFlashData(678, 0, 1);
            btTxLowStep = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 4, 2);
            btTxLowMiddleStep = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 4, 2);
            btTxCenterStep = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 4, 2);
            btTxHighMiddleStep = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 4, 2);
            btTxHighStep = channelSettingForm.m_ceRomDataObj.GetFlashData(658, 4, 2);

            // Tx points get no offset and are truncated to five decimals, exactly as dblMainFreq
            // is built in the loop. A channel whose stored count and step match a reference point
            // therefore compares as equal to it.
            dblTxLowFreq = ToRoundDown(((btLWRec * 65536) + usTxLowFreq) * dblArrStepValue[btTxLowStep], 5);
            dblTxLowMiddleFreq = ToRoundDown(((btLMWRec * 65536) + usTxLowMiddleFreq) * dblArrStepValue[btTxLowMiddleStep], 5);
            dblTxCenterFreq = ToRoundDown(((btCWRec * 65536) + usTxCenterFreq) * dblArrStepValue[btTxCenterStep], 5);
            dblTxHighMiddleFreq = ToRoundDown(((btHMWRec * 65536) + usTxHighMiddleFreq) * dblArrStepValue[btTxHighMiddleStep], 5);
            dblTxHighFreq = ToRoundDown(((btHWRec * 65536) + usTxHighFreq) * dblArrStepValue[btTxHighStep], 5);

            // The tune, high-power and low-power tables do not depend on the channel, so they are
            // read once here. The other three tables are fetched per channel inside the loop.
            getTuneLevel(ref btTuneLowData, ref btTuneLowMiddleData, ref btTuneCenterData, ref btTuneHighMiddleData, ref btTuneHighData);
            getHighPower(ref btHighLowData, ref btHighLowMiddleData, ref btHighCenterData, ref btHighHighMiddleData, ref btHighHighData);
            getLowPower(ref btLowLowData, ref btLowLowMiddleData, ref btLowCenterData, ref btLowHighMiddleData, ref btLowHighData);

            // Channels are numbered 2 to 17. Each one's fields sit at fixed offsets from base 32 ×
            // (iChannel - 2), so channel 2 has base 0 and channel 17 base 480. Worked: channel 5
            // has base 96, reads its main frequency at 134, and writes its six bytes at 139 to
            // 144.
            for (iChannel = 2; iChannel < 18; iChannel++)
            {

                // The main frequency takes its 16-bit part from offset 38 and its high value from
                // offset 28 (arguments 0, 1). Its step index comes from offset 27 (arguments 1,
                // 2).
                usMainFreq = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(38 + (32 * (iChannel - 2)), 0, 16);

                btMainTypeData = channelSettingForm.m_ceRomDataObj.GetFlashData(28 + (32 * (iChannel - 2)), 0, 1);
                btMainStepData = channelSettingForm.m_ceRomDataObj.GetFlashData(27 + (32 * (iChannel - 2)), 1, 2);

                // It carries no offset and is truncated to five decimals. It selects the Tx
                // segment for the bytes written at offsets 44 to 48.
                dblMainFreq = ToRoundDown(((btMainTypeData * 65536) + usMainFreq) * dblArrStepValue[btMainStepData], 5);


                // The second frequency takes its 16-bit part from offset 36, the other value of
                // offset 28 (arguments 1, 1), and its step index from offset 27 (arguments 3, 2).
                usFrqData = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(36 + (32 * (iChannel - 2)), 0, 16);

                btTypeData = channelSettingForm.m_ceRomDataObj.GetFlashData(28 + (32 * (iChannel - 2)), 1, 1);
                btStepData = channelSettingForm.m_ceRomDataObj.GetFlashData(27 + (32 * (iChannel - 2)), 3, 2);

                // Unlike dblMainFreq, this one includes the band offset before truncation. It is
                // compared against the tune points, which carry the same offset.
                dblFrqData = ToRoundDown(((btTypeData * 65536) + usFrqData) * dblArrStepValue[btStepData] + dblCorrectionData,5);

                // The value is read from offset 27 with arguments 5, 2. The three per-channel
                // table getters treat 0 and 1 as one case and every other value as the other.
                btWideNarrow = channelSettingForm.m_ceRomDataObj.GetFlashData(27 + (32 * (iChannel - 2)), 5, 2);

                // This picks the tune segment holding dblFrqData and interpolates its end levels
                // into offset 43. Below the low-middle point the low/low-middle pair is used, and
                // getAnswerbydbl clamps anything under the low point to the low level. At or above
                // high-middle the last pair is used, and values past the high point clamp to the
                // high level. Each boundary point belongs to the segment above it.
                if (dblFrqData < dblTuneLowMiddleFreq)
                {
                    btMainData = getAnswerbydbl(dblFrqData, dblTuneLowMiddleFreq, dblTuneLowFreq, btTuneLowMiddleData, btTuneLowData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(43 + (32 * (iChannel - 2)), 0, 8, btMainData);
                }
                else if ((dblTuneLowMiddleFreq <= dblFrqData) && (dblFrqData < dblTuneCenterFreq))
                {
                    // Low-middle to center segment. The upper point is passed first, as
                    // getAnswerbydbl expects.
                    btMainData = getAnswerbydbl(dblFrqData, dblTuneCenterFreq, dblTuneLowMiddleFreq, btTuneCenterData, btTuneLowMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(43 + (32 * (iChannel - 2)), 0, 8, btMainData);

                }
                else if ((dblTuneCenterFreq <= dblFrqData) && (dblFrqData < dblTuneHighMiddleFreq))
                {
                    // Center to high-middle segment.
                    btMainData = getAnswerbydbl(dblFrqData, dblTuneHighMiddleFreq, dblTuneCenterFreq, btTuneHighMiddleData, btTuneCenterData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(43 + (32 * (iChannel - 2)), 0, 8, btMainData);

                }
                else if (dblTuneHighMiddleFreq <= dblFrqData)
                {
                    // This is the last segment, so a frequency above the high point still lands
                    // here and is clamped by getAnswerbydbl.
                    btMainData = getAnswerbydbl(dblFrqData, dblTuneHighFreq, dblTuneHighMiddleFreq, btTuneHighData, btTuneHighMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(43 + (32 * (iChannel - 2)), 0, 8, btMainData);
                }

                // This runs the same segment search on dblMainFreq against the Tx points. Within
                // the chosen segment the same two points drive five tables: high power to offset
                // 44, low power to 45, getMaxDeviation to 46, getCTCSSDCSDeviation to 47, and
                // getCTCSSDCSBalance to 48.
                if (dblMainFreq < dblTxLowMiddleFreq)
                {
                    // The argument order is value, upper point, lower point, upper level, lower
                    // level. Swapping the level pair would invert the interpolation.
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxLowMiddleFreq, dblTxLowFreq, btHighLowMiddleData, btHighLowData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(44 + (32 * (iChannel - 2)), 0, 8, btMainData);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxLowMiddleFreq, dblTxLowFreq, btLowLowMiddleData, btLowLowData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(45 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    // This is re-read for every channel because the table depends on btWideNarrow.
                    // Each call overwrites all five ref variables, so no value carries over from
                    // the previous channel.
                    getMaxDeviation(ref btMaxLowData, ref btMaxLowMiddleData, ref btMaxCenterData, ref btMaxHighMiddleData, ref btMaxHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxLowMiddleFreq, dblTxLowFreq, btMaxLowMiddleData, btMaxLowData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(46 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    // The deviation table also depends on a flag stored at offset 32 from this
                    // channel's base.
                    getCTCSSDCSDeviation(ref btDCLowData, ref btDCLowMiddleData, ref btDCCenterData, ref btDCHighMiddleData, ref btDCHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxLowMiddleFreq, dblTxLowFreq, btDCLowMiddleData, btDCLowData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(47 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    getCTCSSDCSBalance(ref btBlanceLowData, ref btBlanceLowMiddleData, ref btBlanceCenterData, ref btBlanceHighMiddleData, ref btBlanceHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxLowMiddleFreq, dblTxLowFreq, btBlanceLowMiddleData, btBlanceLowData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(48 + (32 * (iChannel - 2)), 0, 8, btMainData);

                }
                else if ((dblTxLowMiddleFreq <= dblMainFreq) && (dblMainFreq < dblTxCenterFreq))
                {
                    // Low-middle to center segment, writing the same five offsets as above.
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxCenterFreq, dblTxLowMiddleFreq, btHighCenterData, btHighLowMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(44 + (32 * (iChannel - 2)), 0, 8, btMainData);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxCenterFreq, dblTxLowMiddleFreq, btLowCenterData, btLowLowMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(45 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    getMaxDeviation(ref btMaxLowData, ref btMaxLowMiddleData, ref btMaxCenterData, ref btMaxHighMiddleData, ref btMaxHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxCenterFreq, dblTxLowMiddleFreq, btMaxCenterData, btMaxLowMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(46 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    getCTCSSDCSDeviation(ref btDCLowData, ref btDCLowMiddleData, ref btDCCenterData, ref btDCHighMiddleData, ref btDCHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxCenterFreq, dblTxLowMiddleFreq, btDCCenterData, btDCLowMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(47 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    getCTCSSDCSBalance(ref btBlanceLowData, ref btBlanceLowMiddleData, ref btBlanceCenterData, ref btBlanceHighMiddleData, ref btBlanceHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxCenterFreq, dblTxLowMiddleFreq, btBlanceCenterData, btBlanceLowMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(48 + (32 * (iChannel - 2)), 0, 8, btMainData);

                }
                else if ((dblTxCenterFreq <= dblMainFreq) && (dblMainFreq < dblTxHighMiddleFreq))
                {
                    // Center to high-middle segment.
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxHighMiddleFreq, dblTxCenterFreq, btHighHighMiddleData, btHighCenterData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(44 + (32 * (iChannel - 2)), 0, 8, btMainData);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxHighMiddleFreq, dblTxCenterFreq, btLowHighMiddleData, btLowCenterData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(45 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    getMaxDeviation(ref btMaxLowData, ref btMaxLowMiddleData, ref btMaxCenterData, ref btMaxHighMiddleData, ref btMaxHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxHighMiddleFreq, dblTxCenterFreq, btMaxHighMiddleData, btMaxCenterData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(46 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    getCTCSSDCSDeviation(ref btDCLowData, ref btDCLowMiddleData, ref btDCCenterData, ref btDCHighMiddleData, ref btDCHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxHighMiddleFreq, dblTxCenterFreq, btDCHighMiddleData, btDCCenterData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(47 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    getCTCSSDCSBalance(ref btBlanceLowData, ref btBlanceLowMiddleData, ref btBlanceCenterData, ref btBlanceHighMiddleData, ref btBlanceHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxHighMiddleFreq, dblTxCenterFreq, btBlanceHighMiddleData, btBlanceCenterData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(48 + (32 * (iChannel - 2)), 0, 8, btMainData);

                }
                else if (dblTxHighMiddleFreq <= dblMainFreq)
                {

                    // This is the last Tx segment, so a main frequency above the high point is
                    // clamped to the high levels.
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxHighFreq, dblTxHighMiddleFreq, btHighHighData, btHighHighMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(44 + (32 * (iChannel - 2)), 0, 8, btMainData);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxHighFreq, dblTxHighMiddleFreq, btLowHighData, btLowHighMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(45 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    getMaxDeviation(ref btMaxLowData, ref btMaxLowMiddleData, ref btMaxCenterData, ref btMaxHighMiddleData, ref btMaxHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxHighFreq, dblTxHighMiddleFreq, btMaxHighData, btMaxHighMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(46 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    getCTCSSDCSDeviation(ref btDCLowData, ref btDCLowMiddleData, ref btDCCenterData, ref btDCHighMiddleData, ref btDCHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxHighFreq, dblTxHighMiddleFreq, btDCHighData, btDCHighMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(47 + (32 * (iChannel - 2)), 0, 8, btMainData);

                    getCTCSSDCSBalance(ref btBlanceLowData, ref btBlanceLowMiddleData, ref btBlanceCenterData, ref btBlanceHighMiddleData, ref btBlanceHighData, iChannel, btWideNarrow);
                    btMainData = getAnswerbydbl(dblMainFreq, dblTxHighFreq, dblTxHighMiddleFreq, btBlanceHighData, btBlanceHighMiddleData);
                    channelSettingForm.m_ceRomDataObj.SetFlashData(48 + (32 * (iChannel - 2)), 0, 8, btMainData);
                }
            }
        }
        #endregion

        /// <summary>
        /// イコライザチューニングレベルの取得
        /// </summary>
        #region getTuneLevel
        private void getTuneLevel(ref byte a_btLowValue, ref byte a_btLowMiddleValue, ref byte a_btCenterValue, ref byte a_btHighMiddleValue, ref byte a_btHighValue)
        {
            // Reads the five tune levels, low to high, as whole bytes (arguments 0, 8) from the
            // consecutive addresses 683 to 687. correctionCalculation interpolates between
            // adjacent pairs of them.
            a_btLowValue = channelSettingForm.m_ceRomDataObj.GetFlashData(683, 0, 8);
            a_btLowMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(684, 0, 8);
            a_btCenterValue = channelSettingForm.m_ceRomDataObj.GetFlashData(685, 0, 8);
            a_btHighMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(686, 0, 8);
            a_btHighValue = channelSettingForm.m_ceRomDataObj.GetFlashData(687, 0, 8);

        }
        #endregion

        /// <summary>
        /// イコライザ送信パワーの取得
        /// </summary>
        #region getHighPower
        private void getHighPower(ref byte a_btLowValue, ref byte a_btLowMiddleValue, ref byte a_btCenterValue, ref byte a_btHighMiddleValue, ref byte a_btHighValue)
        {
            // Reads five high-power levels from 688 to 692. They feed offset 44 of every channel.
            a_btLowValue = channelSettingForm.m_ceRomDataObj.GetFlashData(688, 0, 8);
            a_btLowMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(689, 0, 8);
            a_btCenterValue = channelSettingForm.m_ceRomDataObj.GetFlashData(690, 0, 8);
            a_btHighMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(691, 0, 8);
            a_btHighValue = channelSettingForm.m_ceRomDataObj.GetFlashData(692, 0, 8);

        }
        #endregion

        /// <summary>
        /// イコライザ送信パワーの取得
        /// </summary>
        #region getLowPower
        private void getLowPower(ref byte a_btLowValue, ref byte a_btLowMiddleValue, ref byte a_btCenterValue, ref byte a_btHighMiddleValue, ref byte a_btHighValue)
        {
            // Reads five low-power levels from 693 to 697. They feed offset 45 of every channel.
            a_btLowValue = channelSettingForm.m_ceRomDataObj.GetFlashData(693, 0, 8);
            a_btLowMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(694, 0, 8);
            a_btCenterValue = channelSettingForm.m_ceRomDataObj.GetFlashData(695, 0, 8);
            a_btHighMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(696, 0, 8);
            a_btHighValue = channelSettingForm.m_ceRomDataObj.GetFlashData(697, 0, 8);
        }
        #endregion

        /// <summary>
        /// イコライザ最大逸脱幅の取得
        /// </summary>
        #region getMaxDeviation
        private void getMaxDeviation(ref byte a_btLowValue, ref byte a_btLowMiddleValue, ref byte a_btCenterValue, ref byte a_btHighMiddleValue, ref byte a_btHighValue, int a_iRowCounter, byte a_btWideNarrow)
        {
            // A btWideNarrow of 0 or 1 selects the table at 698 to 702. Any other value selects
            // 703 to 707.
            if ((a_btWideNarrow == 0) || (a_btWideNarrow == 1))
            {
                a_btLowValue = channelSettingForm.m_ceRomDataObj.GetFlashData(698, 0, 8);
                a_btLowMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(699, 0, 8);
                a_btCenterValue = channelSettingForm.m_ceRomDataObj.GetFlashData(700, 0, 8);
                a_btHighMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(701, 0, 8);
                a_btHighValue = channelSettingForm.m_ceRomDataObj.GetFlashData(702, 0, 8);
            }
            else
            {
                a_btLowValue = channelSettingForm.m_ceRomDataObj.GetFlashData(703, 0, 8);
                a_btLowMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(704, 0, 8);
                a_btCenterValue = channelSettingForm.m_ceRomDataObj.GetFlashData(705, 0, 8);
                a_btHighMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(706, 0, 8);
                a_btHighValue = channelSettingForm.m_ceRomDataObj.GetFlashData(707, 0, 8);
            }
        }
        #endregion

        /// <summary>
        /// イコライザ最大逸脱幅(CTC/DCS)の取得
        /// </summary>
        #region getCTCSSDCSDeviation
        private void getCTCSSDCSDeviation(ref byte a_btLowValue, ref byte a_btLowMiddleValue, ref byte a_btCenterValue, ref byte a_btHighMiddleValue, ref byte a_btHighValue, int a_iRowCounter, byte a_btWideNarrow)
        {
            byte btDCCTFlg = 0;
            // The flag sits at offset 32 from the channel's base (arguments 6, 1). For channel 2
            // that is address 32, and for channel 3 address 64.
            btDCCTFlg = channelSettingForm.m_ceRomDataObj.GetFlashData(32 + (32 * (a_iRowCounter - 2)), 6, 1);

            // There are four tables. A btWideNarrow of 0 or 1 uses 708 to 712 with flag 0, or 718
            // to 722 with any non-zero flag. Other values use 713 to 717 with flag 0, or 723 to
            // 727 otherwise. The tables are interleaved by wide/narrow first, then flag.
            if ((a_btWideNarrow == 0) || (a_btWideNarrow == 1))
            {
                if (btDCCTFlg == 0)
                {
                    a_btLowValue = channelSettingForm.m_ceRomDataObj.GetFlashData(708, 0, 8);
                    a_btLowMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(709, 0, 8);
                    a_btCenterValue = channelSettingForm.m_ceRomDataObj.GetFlashData(710, 0, 8);
                    a_btHighMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(711, 0, 8);
                    a_btHighValue = channelSettingForm.m_ceRomDataObj.GetFlashData(712, 0, 8);
                }
                else
                {
                    a_btLowValue = channelSettingForm.m_ceRomDataObj.GetFlashData(718, 0, 8);
                    a_btLowMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(719, 0, 8);
                    a_btCenterValue = channelSettingForm.m_ceRomDataObj.GetFlashData(720, 0, 8);
                    a_btHighMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(721, 0, 8);
                    a_btHighValue = channelSettingForm.m_ceRomDataObj.GetFlashData(722, 0, 8);
                }
            }
            else
            {
                if (btDCCTFlg == 0)
                {
                    a_btLowValue = channelSettingForm.m_ceRomDataObj.GetFlashData(713, 0, 8);
                    a_btLowMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(714, 0, 8);
                    a_btCenterValue = channelSettingForm.m_ceRomDataObj.GetFlashData(715, 0, 8);
                    a_btHighMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(716, 0, 8);
                    a_btHighValue = channelSettingForm.m_ceRomDataObj.GetFlashData(717, 0, 8);
                }
                else
                {
                    a_btLowValue = channelSettingForm.m_ceRomDataObj.GetFlashData(723, 0, 8);
                    a_btLowMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(724, 0, 8);
                    a_btCenterValue = channelSettingForm.m_ceRomDataObj.GetFlashData(725, 0, 8);
                    a_btHighMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(726, 0, 8);
                    a_btHighValue = channelSettingForm.m_ceRomDataObj.GetFlashData(727, 0, 8);
                }
            }

        }
        #endregion

        /// <summary>
        /// イコライザ最大逸脱幅(CTC/DCSバランス)の取得
        /// </summary>
        #region getCTCSSDCSBalance
        private void getCTCSSDCSBalance(ref byte a_btLowValue, ref byte a_btLowMiddleValue, ref byte a_btCenterValue, ref byte a_btHighMiddleValue, ref byte a_btHighValue, int a_iRowCounter, byte a_btWideNarrow)
        {
            byte btDCCTFlg = 0;
            btDCCTFlg = channelSettingForm.m_ceRomDataObj.GetFlashData(32 + (32 * (a_iRowCounter - 2)), 6, 1);

            // Only btWideNarrow picks the table here: 0 or 1 uses 728 to 732, and anything else
            // uses 733 to 737.
            if ((a_btWideNarrow == 0) || (a_btWideNarrow == 1))
            {
                a_btLowValue = channelSettingForm.m_ceRomDataObj.GetFlashData(728, 0, 8);
                a_btLowMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(729, 0, 8);
                a_btCenterValue = channelSettingForm.m_ceRomDataObj.GetFlashData(730, 0, 8);
                a_btHighMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(731, 0, 8);
                a_btHighValue = channelSettingForm.m_ceRomDataObj.GetFlashData(732, 0, 8);
            }
            else
            {
                a_btLowValue = channelSettingForm.m_ceRomDataObj.GetFlashData(733, 0, 8);
                a_btLowMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(734, 0, 8);
                a_btCenterValue = channelSettingForm.m_ceRomDataObj.GetFlashData(735, 0, 8);
                a_btHighMiddleValue = channelSettingForm.m_ceRomDataObj.GetFlashData(736, 0, 8);
                a_btHighValue = channelSettingForm.m_ceRomDataObj.GetFlashData(737, 0, 8);
            }
        }
        #endregion

        /// <summary>
        /// 補正値計算
        /// 現在周波数、上周波数、下周波数と上下の補正値から現在周波数に対する補正値を計算
        /// </summary>
        #region getAnswer
        private byte getAnswer(ushort a_usMainFreq, ushort a_usUpFreq, ushort a_usDownFreq, byte a_btUpData, byte a_btDownData)
        {
            // This is the integer-frequency form of getAnswerbydbl. It returns a_btDownData at or
            // below the lower frequency and a_btUpData at or above the upper one. Otherwise it
            // interpolates in double and truncates. Division only happens when down < main < up,
            // so the divisor is always positive.
            double dblMainFreq = 0;
            double dblUpFreq = 0;
            double dblDownFreq = 0;
            double dblUpData = 0;
            double dblDownData = 0;
            int iRet = -1;

            dblMainFreq = a_usMainFreq;
            dblUpFreq = a_usUpFreq;
            dblDownFreq = a_usDownFreq;
            dblUpData = a_btUpData;
            dblDownData = a_btDownData;

            if (a_usMainFreq <= a_usDownFreq)
            {
                iRet = a_btDownData;
            }
            else if (a_usMainFreq >= a_usUpFreq)
            {
                iRet = a_btUpData;
            }
            else
            {
                // Worked: main 455, down 450, up 460, down level 100 and up level 120 give 20 ×
                // 0.5 + 100 = 110. The result lies between the two levels, so the byte cast below
                // cannot wrap.
                iRet = (int)((dblUpData - dblDownData) * ((dblMainFreq - dblDownFreq) / (dblUpFreq - dblDownFreq)) + a_btDownData);
            }

            return (byte)iRet;
        }
        #endregion



        /// <summary>
        /// 補正値計算
        /// 現在周波数、上周波数、下周波数と上下の補正値から現在周波数に対する補正値を計算
        /// </summary>
        #region getAnswerbydbl
        private byte getAnswerbydbl(double a_dblMainFreq, double a_dblUpFreq, double a_dblDownFreq, byte a_btUpData, byte a_btDownData)
        {
            // Every byte correctionCalculation writes comes from this clamped linear
            // interpolation. If the two reference frequencies are equal or reversed, one of the
            // first two tests always matches. Then no division by zero or by a negative span
            // occurs.
            double dblUpData = 0;
            double dblDownData = 0;
            int iRet = -1;

            dblUpData = a_btUpData;
            dblDownData = a_btDownData;

            if (a_dblMainFreq <= a_dblDownFreq)
            {
                iRet = a_btDownData;
            }
            else if (a_dblMainFreq >= a_dblUpFreq)
            {
                iRet = a_btUpData;
            }
            else
            {
                // Worked with falling levels: down 450 at level 120, up 460 at level 100, and main
                // 455 give -20 × 0.5 + 120 = 110. The (int) cast truncates toward zero, so a
                // result such as 110.9 becomes 110.
                iRet = (int)((dblUpData - dblDownData) * ((a_dblMainFreq - a_dblDownFreq) / (a_dblUpFreq - a_dblDownFreq)) + a_btDownData);
            }

            return (byte)iRet;
        }
        #endregion

        /// <summary>
        /// 周波数演算処理
        /// </summary>
        /// <param name="dValue"></param>
        /// <param name="iDigits"></param>
        /// <returns></returns>
        #region ToRoundDown
  
        public static double ToRoundDown(double dValue, int iDigits)     
        {     
            // Truncates toward zero at iDigits decimal places: positive values use Floor, and zero
            // or negatives use Ceiling. Worked with 5 digits: 460.8123456 becomes
            // floor(46081234.56) / 100000 = 460.81234, and -1.234567 becomes -1.23456.
            double coef = System.Math.Pow(10, iDigits);     
            return dValue > 0 ? System.Math.Floor(dValue * coef) / coef :  System.Math.Ceiling(dValue * coef) / coef;     
        }     
        #endregion

        #region 文字列→double型変換処理
        /// <summary>
        /// 文字列→double型変換処理
        /// </summary>
        /// <param name="a_Str"></param>
        public double StrTtoDoubleData(string a_Str)
        {
            // Returns 0 for an empty string, for a string that is empty after stripping, and for
            // anything double.Parse rejects.
            string strData = "";
            double ret = 0;
            // Each listed character, a space and several Cyrillic letters, is removed wherever it
            // occurs, not only at the ends.
            string[] delStr = {" ", "М", "Г", "ц", "м", "с","е", "к" }; //付属文字の情報
            int i = 0;

            strData = a_Str;

            // A null argument passes this test, and the Replace loop then throws
            // NullReferenceException outside the try block.
            if (a_Str == "")
            {
                return ret;
            }

            for (i = 0; i < delStr.Length; i++)
            {
                strData = strData.Replace(delStr[i], "");
            }

            if (strData != "")
            {
                try
                {
                   
                    // This removes trailing whitespace other than the spaces already stripped,
                    // such as tabs or newlines.
                    strData = strData.TrimEnd();
                    // Both '.' and ',' are rewritten to m_CurrentNFI's decimal separator, so
                    // "12.5" and "12,5" become the same string before parsing.
                    strData = strData.Replace('.'.ToString(), m_CurrentNFI.NumberDecimalSeparator);
                    strData = strData.Replace(','.ToString(), m_CurrentNFI.NumberDecimalSeparator);
                    // double.Parse uses the current culture here. Its FormatException and
                    // OverflowException derive from SystemException and are caught below, so the
                    // result is 0.
                    ret = double.Parse(strData);
                }
                catch (SystemException)
                {
                    ret = 0;
                }
            }

            return ret;
        }
        #endregion
        /// <summary>
        /// 共通-ｼﾘｱﾙNo Set処理
        /// </summary>
        #region SerialNumSetData
        public int SerialNumSetData(string a_Str)
        {
            // Maps the letters B to Q to 0 to 15 by exact, case-sensitive match, e.g. "C" gives 1.
            // When nothing matches, the loop runs out and i is 16, one past the last valid index.
            string[] seriesKey = { "B", "C", "D", "E", "F", "G", "H", "I","J","K","L","M","N","O","P","Q"};
            int i;

            for (i = 0; i < 16; i++)
            {
                if (a_Str == seriesKey[i])
                {
                    break;
                }
            }
            return i ;
        }
        #endregion

        /// <summary>
        /// 共通-ｼﾘｱﾙNo Get処理
        /// </summary>
        #region SerialNumGetData
        public string SerialNumGetData(int a_iData)
        {
            // This is the inverse of SerialNumSetData for 0 to 15, e.g. 1 gives "C". Any other
            // value, including the 16 returned for an unmatched letter, throws
            // IndexOutOfRangeException.
            string[] seriesKey = { "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q" };
            return seriesKey[a_iData];
        }
        #endregion

        /// <summary>
        /// 全設定への情報の反映処理
        /// </summary>
        #region AllSetData
        public void AllSetData()
        {
            // These calls run in this fixed order. An exception in any of them stops the remaining
            // ones, including the five-tone step below.
            commontoData();
            DTMFtoData();
            DTMFANItoData();
            TwoToneTBLToData();
            TwoToneSysToData();
            TwoTonePramToData();
            TwoToneEncToData();

            // When FifeToneFlag is false, the first 323 entries of m_bFiveTone are set to 0
            // instead of being saved through fiveTone_SaveData.
            if (FifeToneFlag == false)
            {
                for (int slotcount = 0; slotcount < 323; slotcount++)
                    channelSettingForm.m_ceRomDataObj.m_bFiveTone[slotcount] = 0;
            }
            else
            {
                fiveTone_SaveData();
            }
        }
        #endregion
    }
}
