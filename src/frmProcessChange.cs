/*
 * Dialog for editing an eight-step sequence of process numbers and previewing the tool records
 * stored for whichever process a step points at. Loop and Parameter must be filled before the form
 * loads. On load, Loop seeds the eight spinners and also becomes the baseline each later change is
 * compared against; changed steps are coloured and flagged in LoopStates. A step set to 0 ends the
 * sequence, zeroing and disabling every step after it. Changing or clicking a step decodes that
 * process's hex-string records into the thirteen parameter labels. Confirming copies all eight
 * values back into Loop and sets IsModify, but only when at least one step differs from the
 * baseline.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DralaVex.Common;

namespace DralaVex
{
    public partial class frmProcessChange : Form
    {
        /// <summary>
        /// Records keyed by the 0-based process index plus eight times the parameter slot, so the
        /// eight processes interleave. For a step showing process 3, slot 0 is key 2 and slot 12 is
        /// key 98. It must be assigned before any spinner takes a nonzero value, because the
        /// display code calls ContainsKey on it.
        /// </summary>
        public Dictionary<int, ToolDataRecord> Parameter;

        #region 多國語系
        public string Language = string.Empty;
        /// <summary>
        /// Resource manager over this form's own resources; the three static strings below are the
        /// standard culture names zh-CN, en-US and zh-TW.
        /// </summary>
        private System.Resources.ResourceManager RM = new System.Resources.ResourceManager(typeof(frmProcessChange));
        public static string zh = "zh-CN";
        public static string en = "en-US";
        public static string TW = "zh-TW";
        #endregion

        /// <summary>
        /// This form sets it true only in btnRun_Click, and only when at least one step differs
        /// from its baseline; closing the dialog any other way leaves it as it was.
        /// </summary>
        public bool IsModify = false;
        /// <summary>
        /// Step values passed in and out, where index i belongs to numProcess(i+1) and 0 marks an
        /// unused step. Entries must lie in 0..8, or the Value assignments in the load handler
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public int[] Loop = new int[8];
        /// <summary>
        /// Baseline for Checkmodify. The load handler replaces this array with Loop itself, so from
        /// then on both names refer to one array.
        /// </summary>
        private int[] Process = new int[8];
        /// <summary>
        /// One flag per step: 1 when the spinner differs from the baseline, 0 when it matches.
        /// btnRun_Click writes Loop back only if some flag is 1.
        /// </summary>
        private int[] LoopStates = new int[8];

        public frmProcessChange()
        {
            // The icon comes from the CompanyIcon helper for frmLogin.AppCompany and is assigned
            // before the designer controls are built.
            this.Icon = new CompanyIcon().ShowCompanyIcon(frmLogin.AppCompany);
            InitializeComponent();
        }

        /// <summary>
        /// Shared ValueChanged handler for all eight spinners. It records whether the step changed,
        /// applies the end-of-sequence rule, then shows the selected process's records. Value
        /// assignments made inside CheckZero raise this handler again for the spinners they touch,
        /// so it re-enters before returning.
        /// </summary>
        private void numProcess1_ValueChanged(object sender, EventArgs e)
        {
            // The step index is the character after the ten-letter prefix of the control name:
            // "numProcess3" gives "3", and minus 1 gives index 2. Renaming a spinner breaks both
            // this and the name tests in CheckZero.
            int index = Convert.ToInt16(((NumericUpDown)sender).Name.Substring(10, 1)) - 1;

            Checkmodify(sender, index);

            // Spinner values are whole numbers from 0 to 8, so the Int16 conversion cannot
            // overflow.
            int key = Convert.ToInt16(((NumericUpDown)sender).Value);

            if (key == 0)
            {
                // A value of 0 means the step is unused, so every label is blanked rather than
                // left showing another process's data.
                lblParameter001.Text = "";
                lblParameter002.Text = "";
                lblParameter003.Text = "";
                lblParameter004.Text = "";
                lblParameter005.Text = "";
                lblParameter006.Text = "";
                lblParameter007.Text = "";
                lblParameter008.Text = "";
                lblParameter009.Text = "";
                lblParameter010.Text = "";
                lblParameter011.Text = "";
                lblParameter012.Text = "";
                lblParameter013.Text = "";

                // Zeroing this step zeroes and disables every step after it, which runs this
                // handler for each of them in turn.
                CheckZero(sender);
            }
            else
            {
                // CheckZero runs before the labels are filled because any step it refills raises
                // this handler and overwrites the labels. Filling them afterwards leaves the
                // sender's process on display.
                CheckZero(sender);
                // Spinners show 1-based process numbers while Parameter keys are 0-based: a value
                // of 3 becomes key 2.
                key -= 1;

                // Slot i of the process sits at key + 8*i. The loop reaches i = 13, but there is
                // no case 13, so only slots 0..12 reach a label. A key missing from Parameter
                // leaves that label's previous text in place.
                for (int i = 0; i <= 13; i++)
                {
                    if (Parameter.ContainsKey(key + (i * 8)))
                    {
                        switch (i)
                        {
                            case 0:
                                // Slot 0 is read as Parameter[key], the same entry as key + 0. It
                                // is parsed directly as hex, so a non-hex string there throws
                                // FormatException. A parsed 0 reads as Torque and anything else as
                                // Angle.
                                if (Convert.ToInt32(Parameter[key].ToolHexString, 16) == 0)
                                {
                                    lblParameter001.Text = "Torque";
                                }
                                else
                                {
                                    lblParameter001.Text = "Angle";
                                }
                                break;
                            case 1:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    // Stored in tenths: hex "7B" is 123 and shows as "12.3", while
                                    // "5" shows as "00.5". The decimal separator follows the
                                    // current culture.
                                    lblParameter002.Text = (Convert.ToDecimal(Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16)) / 10).ToString("00.0");
                                }

                                break;
                            case 2:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    // A whole number padded to four digits: hex "1F4" is 500 and
                                    // shows as "0500". Longer values print in full.
                                    lblParameter003.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("0000");
                                }
                                break;
                            case 3:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    lblParameter004.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("0000");
                                }
                                break;
                            case 4:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    // Padded to three digits: hex "A" is 10 and shows as "010".
                                    lblParameter005.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("000");
                                }
                                break;
                            case 5:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    lblParameter006.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("000");
                                }
                                break;
                            case 6:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    // Same tenths scaling and format as slot 1, as are slots 7 and
                                    // 8 below.
                                    lblParameter007.Text = (Convert.ToDecimal(Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16)) / 10).ToString("00.0");
                                }
                                break;
                            case 7:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    lblParameter008.Text = (Convert.ToDecimal(Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16)) / 10).ToString("00.0");
                                }
                                break;
                            case 8:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    lblParameter009.Text = (Convert.ToDecimal(Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16)) / 10).ToString("00.0");
                                }
                                break;
                            case 9:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    lblParameter010.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("0000");
                                }
                                break;
                            case 10:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    lblParameter011.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("0000");
                                }
                                break;
                            case 11:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    // A parsed 0 reads as CW, and any other value reads as CCW.
                                    if (Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16) == 0)
                                    {
                                        lblParameter012.Text = "CW";
                                    }
                                    else
                                    {
                                        lblParameter012.Text = "CCW";
                                    }
                                }
                                break;
                            case 12:
                                if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                                {
                                    // Two-digit padding: hex "C" shows as "12", and values above
                                    // 99 print all their digits.
                                    lblParameter013.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("00");
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows a step's process records when its spinner is clicked, without the change tracking
        /// or end-of-sequence handling of the ValueChanged handler. Clicking a step that already
        /// holds its value therefore still brings its data onto the labels. The decoding matches
        /// that handler case for case.
        /// </summary>
        private void numProcess1_MouseDown(object sender, MouseEventArgs e)
        {
            int key = Convert.ToInt16(((NumericUpDown)sender).Value);

            // A value of 0 blanks the labels and returns early; any other value moves to the
            // 0-based key, so value 5 looks up keys 4, 12, 20 and onward.
            if (key > 0)
            {
                key--;
            }
            else
            {
                lblParameter001.Text = "";
                lblParameter002.Text = "";
                lblParameter003.Text = "";
                lblParameter004.Text = "";
                lblParameter005.Text = "";
                lblParameter006.Text = "";
                lblParameter007.Text = "";
                lblParameter008.Text = "";
                lblParameter009.Text = "";
                lblParameter010.Text = "";
                lblParameter011.Text = "";
                lblParameter012.Text = "";
                lblParameter013.Text = "";
                return;
            }

            // Same interleaved lookup as the ValueChanged handler: slot i at key + 8*i, only slots
            // 0..12 handled, and keys missing from Parameter leave their label unchanged.
            for (int i = 0; i <= 13; i++)
            {
                if (Parameter.ContainsKey(key + (i * 8)))
                {
                    switch (i)
                    {
                        case 0:
                            // Slot 0 is again parsed with no IsHexNumber test; 0 shows Torque and
                            // anything else Angle.
                            if (Convert.ToInt32(Parameter[key].ToolHexString, 16) == 0)
                            {
                                lblParameter001.Text = "Torque";
                            }
                            else
                            {
                                lblParameter001.Text = "Angle";
                            }
                            break;
                        case 1:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                // Tenths again: hex "64" is 100 and shows as "10.0".
                                lblParameter002.Text = (Convert.ToDecimal(Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16)) / 10).ToString("00.0");
                            }

                            break;
                        case 2:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                lblParameter003.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("0000");
                            }
                            break;
                        case 3:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                lblParameter004.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("0000");
                            }
                            break;
                        case 4:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                lblParameter005.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("000");
                            }
                            break;
                        case 5:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                lblParameter006.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("000");
                            }
                            break;
                        case 6:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                lblParameter007.Text = (Convert.ToDecimal(Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16)) / 10).ToString("00.0");
                            }
                            break;
                        case 7:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                lblParameter008.Text = (Convert.ToDecimal(Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16)) / 10).ToString("00.0");
                            }
                            break;
                        case 8:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                lblParameter009.Text = (Convert.ToDecimal(Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16)) / 10).ToString("00.0");
                            }
                            break;
                        case 9:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                lblParameter010.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("0000");
                            }
                            break;
                        case 10:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                lblParameter011.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("0000");
                            }
                            break;
                        case 11:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                if (Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16) == 0)
                                {
                                    lblParameter012.Text = "CW";
                                }
                                else
                                {
                                    lblParameter012.Text = "CCW";
                                }
                            }
                            break;
                        case 12:
                            if (frmTransferToolView.IsHexNumber(Parameter[key + (i * 8)].ToolHexString))
                            {
                                lblParameter013.Text = Convert.ToInt32(Parameter[key + (i * 8)].ToolHexString, 16).ToString("00");
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Resets to a one-step sequence running process 1. Setting numProcess2 to 0 makes
        /// CheckZero zero and disable steps 3 to 8, so the later assignments find them already at
        /// 0. Every change still passes through Checkmodify, so steps whose baseline was nonzero
        /// turn LightSkyBlue.
        /// </summary>
        private void btnClr_Click(object sender, EventArgs e)
        {
            numProcess1.Value = 1;
            numProcess2.Value = 0;
            numProcess3.Value = 0;
            numProcess4.Value = 0;
            numProcess5.Value = 0;
            numProcess6.Value = 0;
            numProcess7.Value = 0;
            numProcess8.Value = 0;
        }

        /// <summary>
        /// Confirms the dialog. Loop and IsModify change only when at least one LoopStates flag is
        /// 1; otherwise the form closes with both untouched.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            int mustWrite = 0;
            for (int i = 0; i < 8; i++)
            {
                // Counting the flags only answers whether anything differs; the total itself is
                // not used beyond the greater-than-zero test.
                if (LoopStates[i] == 1) mustWrite++;
            }
            if (mustWrite > 0)
            {
                // All eight values are copied in step order, including unchanged and disabled
                // ones, so Loop holds the whole sequence as the spinners show it.
                Loop[0] = Convert.ToInt32(numProcess1.Value);
                Loop[1] = Convert.ToInt32(numProcess2.Value);
                Loop[2] = Convert.ToInt32(numProcess3.Value);
                Loop[3] = Convert.ToInt32(numProcess4.Value);
                Loop[4] = Convert.ToInt32(numProcess5.Value);
                Loop[5] = Convert.ToInt32(numProcess6.Value);
                Loop[6] = Convert.ToInt32(numProcess7.Value);
                Loop[7] = Convert.ToInt32(numProcess8.Value);
                IsModify = true;
            }
            this.Close();
        }

        /// <summary>
        /// Loads the incoming Loop into the spinners and makes it the baseline for change tracking.
        /// </summary>
        private void frmProcessChange_Load(object sender, EventArgs e)
        {
            // Array assignment copies the reference, not the elements, so Process and Loop now
            // name the same array and Checkmodify compares each spinner against the incoming Loop
            // values.
            Process = Loop;

            // The later steps are set first. Each nonzero change runs CheckZero, which refills and
            // enables the steps after it from Loop if they are disabled.
            numProcess2.Value = Loop[1];
            numProcess3.Value = Loop[2];
            numProcess4.Value = Loop[3];
            numProcess5.Value = Loop[4];
            numProcess6.Value = Loop[5];
            numProcess7.Value = Loop[6];
            numProcess8.Value = Loop[7];

            // numProcess1 has a Minimum of 1, so a stored 0 is shown as 1 instead, since assigning
            // 0 would throw ArgumentOutOfRangeException. It is set last so that, if its value
            // changes, its handler runs after the others and leaves step 1's process on the
            // labels.
            if (Loop[0] == 0)
                numProcess1.Value = 1;
            else
                numProcess1.Value = Loop[0];
        }

        /// <summary>
        /// Compares the spinner's value with the baseline at the same index. Equal gives
        /// LightYellow and flag 0; different gives LightSkyBlue and flag 1. Moving a step away and
        /// back to its original value clears the flag again.
        /// </summary>
        private void Checkmodify(object sender, int index)
        {
            NumericUpDown num = ((NumericUpDown)sender);
            if (num.Value == Process[index])
            {
                num.BackColor = System.Drawing.Color.LightYellow;
                LoopStates[index] = 0;
            }
            else
            {
                num.BackColor = System.Drawing.Color.LightSkyBlue;
                LoopStates[index] = 1;
            }
        }

        /// <summary>
        /// A step set to 0 ends the sequence: all later steps are zeroed and disabled. A step set
        /// from 0 to nonzero re-enables the later ones and reloads them from Loop. numProcess1 is
        /// not handled because its Minimum is 1, and numProcess8 has no later steps.
        /// </summary>
        private void CheckZero(object sender)
        {
            // Each branch matches the sender by name and touches only the steps after it. Zeroing
            // them raises their own ValueChanged, so those steps are also compared against the
            // baseline and flagged.
            if (((NumericUpDown)sender).Value == 0)
            {
                if (((NumericUpDown)sender).Name == "numProcess2")
                {
                    numProcess3.Value = 0;
                    numProcess4.Value = 0;
                    numProcess5.Value = 0;
                    numProcess6.Value = 0;
                    numProcess7.Value = 0;
                    numProcess8.Value = 0;

                    numProcess3.Enabled = false;
                    numProcess4.Enabled = false;
                    numProcess5.Enabled = false;
                    numProcess6.Enabled = false;
                    numProcess7.Enabled = false;
                    numProcess8.Enabled = false;
                }
                else if (((NumericUpDown)sender).Name == "numProcess3")
                {
                    numProcess4.Value = 0;
                    numProcess5.Value = 0;
                    numProcess6.Value = 0;
                    numProcess7.Value = 0;
                    numProcess8.Value = 0;

                    numProcess4.Enabled = false;
                    numProcess5.Enabled = false;
                    numProcess6.Enabled = false;
                    numProcess7.Enabled = false;
                    numProcess8.Enabled = false;
                }
                else if (((NumericUpDown)sender).Name == "numProcess4")
                {
                    numProcess5.Value = 0;
                    numProcess6.Value = 0;
                    numProcess7.Value = 0;
                    numProcess8.Value = 0;

                    numProcess5.Enabled = false;
                    numProcess6.Enabled = false;
                    numProcess7.Enabled = false;
                    numProcess8.Enabled = false;
                }
                else if (((NumericUpDown)sender).Name == "numProcess5")
                {
                    numProcess6.Value = 0;
                    numProcess7.Value = 0;
                    numProcess8.Value = 0;

                    numProcess6.Enabled = false;
                    numProcess7.Enabled = false;
                    numProcess8.Enabled = false;
                }
                else if (((NumericUpDown)sender).Name == "numProcess6")
                {
                    numProcess7.Value = 0;
                    numProcess8.Value = 0;

                    numProcess7.Enabled = false;
                    numProcess8.Enabled = false;
                }
                else if (((NumericUpDown)sender).Name == "numProcess7")
                {
                    numProcess8.Value = 0;

                    numProcess8.Enabled = false;
                }
            }
            else
            {
                if (((NumericUpDown)sender).Name == "numProcess2" && !numProcess3.Enabled)
                {
                    // Only steps that were disabled are refilled, so a change from one nonzero
                    // value to another keeps the later steps' edits. Loop is only written when the
                    // order is confirmed, so re-enabled steps get back the values they had when the
                    // dialog opened, not any edits made before they were zeroed.
                    numProcess3.Value = Loop[2];
                    numProcess4.Value = Loop[3];
                    numProcess5.Value = Loop[4];
                    numProcess6.Value = Loop[5];
                    numProcess7.Value = Loop[6];
                    numProcess8.Value = Loop[7];

                    numProcess3.Enabled = true;
                    numProcess4.Enabled = true;
                    numProcess5.Enabled = true;
                    numProcess6.Enabled = true;
                    numProcess7.Enabled = true;
                    numProcess8.Enabled = true;
                }
                else if (((NumericUpDown)sender).Name == "numProcess3" && !numProcess4.Enabled)
                {
                    numProcess4.Value = Loop[3];
                    numProcess5.Value = Loop[4];
                    numProcess6.Value = Loop[5];
                    numProcess7.Value = Loop[6];
                    numProcess8.Value = Loop[7];

                    numProcess4.Enabled = true;
                    numProcess5.Enabled = true;
                    numProcess6.Enabled = true;
                    numProcess7.Enabled = true;
                    numProcess8.Enabled = true;
                }
                else if (((NumericUpDown)sender).Name == "numProcess4" && !numProcess5.Enabled)
                {
                    numProcess5.Value = Loop[4];
                    numProcess6.Value = Loop[5];
                    numProcess7.Value = Loop[6];
                    numProcess8.Value = Loop[7];

                    numProcess5.Enabled = true;
                    numProcess6.Enabled = true;
                    numProcess7.Enabled = true;
                    numProcess8.Enabled = true;
                }
                else if (((NumericUpDown)sender).Name == "numProcess5" && !numProcess6.Enabled)
                {
                    numProcess6.Value = Loop[5];
                    numProcess7.Value = Loop[6];
                    numProcess8.Value = Loop[7];

                    numProcess6.Enabled = true;
                    numProcess7.Enabled = true;
                    numProcess8.Enabled = true;
                }
                else if (((NumericUpDown)sender).Name == "numProcess6" && !numProcess7.Enabled)
                {
                    numProcess7.Value = Loop[6];
                    numProcess8.Value = Loop[7];

                    numProcess7.Enabled = true;
                    numProcess8.Enabled = true;
                }
                else if (((NumericUpDown)sender).Name == "numProcess7" && !numProcess8.Enabled)
                {
                    numProcess8.Value = Loop[7];

                    numProcess8.Enabled = true;
                }
            }
        }
    }
}
