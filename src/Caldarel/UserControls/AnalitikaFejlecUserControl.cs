/*
 * Edits the analytic header fields of a Szamla in a WinForms control: three masked date boxes, two
 * N/I combo boxes, a payment-mode combo, an identifier box and a self-check box. Setting Model
 * loads these controls from the invoice's Analitika and enables the control, and setting it to
 * null clears and disables it through Visszaallit. Edits go back to the same model: the text boxes
 * write on Validating, while the combos and check box write on their change events. The setter
 * detaches the combo handlers while it changes their selection, so loading a model never writes
 * back into it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Konverter.Caldarel.UserControls
{
	public class AnalitikaFejlecUserControl : UserControl
	{
		/// <summary>
		/// The invoice being edited. It is null until Model is first set to an invoice, and every
		/// change handler dereferences it through Model.
		/// </summary>
		private Szamla model;
		private IContainer components;
		private FlowLayoutPanel flowLayoutPanel1;
		private Label label1;
		private MaskedTextBox tbxAfaKotelezettsegDatuma;
		private Label label2;
		private MaskedTextBox tbxSzamviteliTeljesitesDatuma;
		private Label label3;
		private MaskedTextBox tbxFizetesiHatarido;
		private Label label4;
		private ComboBox cmbPenzforgalmiElszamolas;
		private Label label6;
		private ComboBox cmbFizetesiMod;
		private ErrorProvider errorProvider;
		private ToolTip toolTip;
		private Label lblKisadozo;
		private ComboBox cmbKisadozo;
		private Label lblAzonosito;
		private TextBox tbxAzonosito;
		private CheckBox cbxOnellenorzes;

		public Szamla Model
		{
			get
			{
				return model;
			}
			set
			{
				if (value == null)
				{
					// The handlers are detached because Visszaallit sets SelectedIndex to -1 and
					// Checked to false. That would fire them and let them write to the previous Model.
					cmbPenzforgalmiElszamolas.SelectedIndexChanged -= CmbPenzforgalmiElszamolas_SelectedIndexChanged;
					cmbKisadozo.SelectedIndexChanged -= CmbKisadozo_SelectedIndexChanged;
					cmbFizetesiMod.SelectedIndexChanged -= CmbFizetesiMod_SelectedIndexChanged;
					cbxOnellenorzes.CheckedChanged -= CbxOnellenorzes_CheckedChanged;
					Visszaallit();
					cmbPenzforgalmiElszamolas.SelectedIndexChanged += CmbPenzforgalmiElszamolas_SelectedIndexChanged;
					cmbKisadozo.SelectedIndexChanged += CmbKisadozo_SelectedIndexChanged;
					cmbFizetesiMod.SelectedIndexChanged += CmbFizetesiMod_SelectedIndexChanged;
					cbxOnellenorzes.CheckedChanged += CbxOnellenorzes_CheckedChanged;
					return;
				}
				Enabled = true;
				model = value;
				tbxAfaKotelezettsegDatuma.Text = value.Analitika.AfaKotelezettsegDatuma.ToString();
				tbxSzamviteliTeljesitesDatuma.Text = value.Analitika.SzamviteliTeljesitesDatuma.ToString();
				// The red colour comes from the invoice's own FizetesiHatarido, while the text
				// shown comes from Analitika, so red marks a value missing on the invoice even
				// when the box is filled.
				tbxFizetesiHatarido.ForeColor = ((!value.FizetesiHatarido.HasValue) ? Color.Red : Color.Black);
				tbxFizetesiHatarido.Text = value.Analitika.FizetesiHatarido.ToString();
				cmbPenzforgalmiElszamolas.ForeColor = ((!value.PenzforgalmiElszamolas.HasValue) ? Color.Red : Color.Black);
				// This handler toggles the flag instead of reading the selection. Firing it here
				// would invert the value just loaded.
				cmbPenzforgalmiElszamolas.SelectedIndexChanged -= CmbPenzforgalmiElszamolas_SelectedIndexChanged;
				cmbPenzforgalmiElszamolas.SelectedItem = ((!value.Analitika.PenzforgalmiElszamolas) ? "N" : "I");
				cmbPenzforgalmiElszamolas.SelectedIndexChanged += CmbPenzforgalmiElszamolas_SelectedIndexChanged;
				cmbFizetesiMod.ForeColor = ((!value.FizetesiMod.HasValue) ? Color.Red : Color.Black);
				// Each enum case selects the entry at the index that
				// CmbFizetesiMod_SelectedIndexChanged maps back to the same case. A value with no
				// case leaves the previous selection in place.
				cmbFizetesiMod.SelectedIndexChanged -= CmbFizetesiMod_SelectedIndexChanged;
				switch (value.Analitika.FizetesMod)
				{
				case FizetesModok.Inkasszo:
					cmbFizetesiMod.SelectedItem = fizetesiModok[0];
					break;
				case FizetesModok.Atutalas:
					cmbFizetesiMod.SelectedItem = fizetesiModok[1];
					break;
				case FizetesModok.Csekk:
					cmbFizetesiMod.SelectedItem = fizetesiModok[2];
					break;
				case FizetesModok.Keszpenz:
					cmbFizetesiMod.SelectedItem = fizetesiModok[3];
					break;
				case FizetesModok.Utanvet:
					cmbFizetesiMod.SelectedItem = fizetesiModok[4];
					break;
				case FizetesModok.Hitelkartya:
					cmbFizetesiMod.SelectedItem = fizetesiModok[5];
					break;
				case FizetesModok.Kompenzacio:
					cmbFizetesiMod.SelectedItem = fizetesiModok[6];
					break;
				case FizetesModok.Egyeb:
					cmbFizetesiMod.SelectedItem = fizetesiModok[7];
					break;
				case FizetesModok.Bankkartya:
					cmbFizetesiMod.SelectedItem = fizetesiModok[8];
					break;
				case FizetesModok.HalasztottKeszpenz:
					cmbFizetesiMod.SelectedItem = fizetesiModok[9];
					break;
				case FizetesModok.PayPal:
					cmbFizetesiMod.SelectedItem = fizetesiModok[10];
					break;
				case FizetesModok.SzepKartya:
					cmbFizetesiMod.SelectedItem = fizetesiModok[11];
					break;
				case FizetesModok.Utalvany:
					cmbFizetesiMod.SelectedItem = fizetesiModok[12];
					break;
				case FizetesModok.Barion:
					cmbFizetesiMod.SelectedItem = fizetesiModok[13];
					break;
				case FizetesModok.Barter:
					cmbFizetesiMod.SelectedItem = fizetesiModok[14];
					break;
				}
				cmbFizetesiMod.SelectedIndexChanged += CmbFizetesiMod_SelectedIndexChanged;
				// The identifier row is shown only for invoices that are not outgoing. Hiding it
				// leaves its old text in the box.
				if (!value.KimenoSzamla)
				{
					lblAzonosito.Visible = true;
					tbxAzonosito.Visible = true;
					tbxAzonosito.Text = value.Analitika.Azonosito;
				}
				else
				{
					lblAzonosito.Visible = false;
					tbxAzonosito.Visible = false;
				}
				// The CheckedChanged handler stays attached here, but it only writes back the
				// value just read from the model.
				cbxOnellenorzes.Checked = model.Onellenorzes;
			}
		}

		/// <summary>
		/// Exposes the due-date box itself rather than its value, so a host can work with the
		/// control directly.
		/// </summary>
		public MaskedTextBox FizetesiHatarido
		{
			get
			{
				return tbxFizetesiHatarido;
			}
		}

		/// <summary>
		/// The order must stay in step with both the switch in the Model setter and the index chain
		/// in CmbFizetesiMod_SelectedIndexChanged. Index 0 is Inkasszo and index 14 is Barter.
		/// </summary>
		private readonly string[] fizetesiModok = new string[15]
		{
			"inkasszó", "átutalás", "csekk", "készpénz", "utánvét", "hitelkártya", "kompenzáció", "egyéb", "bankkártya", "halasztott kp.",
			"PayPal", "SZÉP kártya", "utalvány", "Barion", "barter"
		};

		/// <summary>
		/// The control stays disabled until a model is set, so the Validating handlers do nothing
		/// before then.
		/// </summary>
		public AnalitikaFejlecUserControl()
		{
			InitializeComponent();
			cmbFizetesiMod.Items.AddRange(fizetesiModok);
			tbxAfaKotelezettsegDatuma.Enter += KijelolSzoveg;
			tbxAfaKotelezettsegDatuma.Click += KijelolSzoveg;
			tbxSzamviteliTeljesitesDatuma.Enter += KijelolSzoveg;
			tbxSzamviteliTeljesitesDatuma.Click += KijelolSzoveg;
			tbxFizetesiHatarido.Enter += KijelolSzoveg;
			tbxFizetesiHatarido.Click += KijelolSzoveg;
			cbxOnellenorzes.CheckedChanged += CbxOnellenorzes_CheckedChanged;
			Enabled = false;
		}

		/// <summary>
		/// Clears every field and disables the control, which makes the Validating handlers return
		/// at once until a new Model is set. When called directly rather than through the setter,
		/// the attached combo and check box handlers fire as the selections clear.
		/// </summary>
		public void Visszaallit()
		{
			tbxAfaKotelezettsegDatuma.Text = string.Empty;
			tbxSzamviteliTeljesitesDatuma.Text = string.Empty;
			tbxFizetesiHatarido.Text = string.Empty;
			tbxFizetesiHatarido.ForeColor = Color.Black;
			cmbPenzforgalmiElszamolas.SelectedIndex = -1;
			cmbPenzforgalmiElszamolas.ForeColor = Color.Black;
			cmbFizetesiMod.SelectedIndex = -1;
			cmbFizetesiMod.ForeColor = Color.Black;
			cmbKisadozo.SelectedIndex = -1;
			cmbKisadozo.ForeColor = Color.Black;
			Enabled = false;
			cbxOnellenorzes.Checked = false;
		}

		/// <summary>
		/// Only the three date boxes are wired to this, so the cast holds. Focusing before
		/// SelectAll makes a click select the whole date for overtyping.
		/// </summary>
		private void KijelolSzoveg(object sender, EventArgs e)
		{
			MaskedTextBox maskedTextBox = sender as MaskedTextBox;
			maskedTextBox.Focus();
			maskedTextBox.SelectAll();
		}

		private void CmbPenzforgalmiElszamolas_SelectedIndexChanged(object sender, EventArgs e)
		{
			Model.Analitika.PenzforgalmiElszamolas = !Model.Analitika.PenzforgalmiElszamolas;
		}

		private void CmbKisadozo_SelectedIndexChanged(object sender, EventArgs e)
		{
			Model.Analitika.Kisadozo = !Model.Analitika.Kisadozo;
		}

		private void CmbFizetesiMod_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A cleared selection (-1) matches no branch and leaves the model unchanged.
			if (cmbFizetesiMod.SelectedIndex == 0)
			{
				Model.Analitika.FizetesMod = FizetesModok.Inkasszo;
			}
			else if (cmbFizetesiMod.SelectedIndex == 1)
			{
				Model.Analitika.FizetesMod = FizetesModok.Atutalas;
			}
			else if (cmbFizetesiMod.SelectedIndex == 2)
			{
				Model.Analitika.FizetesMod = FizetesModok.Csekk;
			}
			else if (cmbFizetesiMod.SelectedIndex == 3)
			{
				Model.Analitika.FizetesMod = FizetesModok.Keszpenz;
			}
			else if (cmbFizetesiMod.SelectedIndex == 4)
			{
				Model.Analitika.FizetesMod = FizetesModok.Utanvet;
			}
			else if (cmbFizetesiMod.SelectedIndex == 5)
			{
				Model.Analitika.FizetesMod = FizetesModok.Hitelkartya;
			}
			else if (cmbFizetesiMod.SelectedIndex == 6)
			{
				Model.Analitika.FizetesMod = FizetesModok.Kompenzacio;
			}
			else if (cmbFizetesiMod.SelectedIndex == 7)
			{
				Model.Analitika.FizetesMod = FizetesModok.Egyeb;
			}
			else if (cmbFizetesiMod.SelectedIndex == 8)
			{
				Model.Analitika.FizetesMod = FizetesModok.Bankkartya;
			}
			else if (cmbFizetesiMod.SelectedIndex == 9)
			{
				Model.Analitika.FizetesMod = FizetesModok.HalasztottKeszpenz;
			}
			else if (cmbFizetesiMod.SelectedIndex == 10)
			{
				Model.Analitika.FizetesMod = FizetesModok.PayPal;
			}
			else if (cmbFizetesiMod.SelectedIndex == 11)
			{
				Model.Analitika.FizetesMod = FizetesModok.SzepKartya;
			}
			else if (cmbFizetesiMod.SelectedIndex == 12)
			{
				Model.Analitika.FizetesMod = FizetesModok.Utalvany;
			}
			else if (cmbFizetesiMod.SelectedIndex == 13)
			{
				Model.Analitika.FizetesMod = FizetesModok.Barion;
			}
			else if (cmbFizetesiMod.SelectedIndex == 14)
			{
				Model.Analitika.FizetesMod = FizetesModok.Barter;
			}
		}

		private void TbxAfaKotelezettsegDatuma_Validating(object sender, CancelEventArgs e)
		{
			if (!Enabled)
			{
				return;
			}
			// The mask's '/' shows the culture's date separator. Removing dots lets a box holding
			// only dot separators and spaces count as empty, and an empty box stores null.
			if (string.IsNullOrWhiteSpace(tbxAfaKotelezettsegDatuma.Text.Replace(".", "")))
			{
				errorProvider.SetError(tbxAfaKotelezettsegDatuma, string.Empty);
				Model.Analitika.AfaKotelezettsegDatuma = null;
				e.Cancel = false;
			}
			else if (DateTime.TryParse(tbxAfaKotelezettsegDatuma.Text, out var result))
			{
				errorProvider.SetError(tbxAfaKotelezettsegDatuma, string.Empty);
				Model.Analitika.AfaKotelezettsegDatuma = result;
				e.Cancel = false;
			}
			else
			{
				errorProvider.SetError(tbxAfaKotelezettsegDatuma, "Adjon meg egy érvényes dátumot!");
				// Cancelling keeps the focus in this box until the date parses or the box is
				// emptied.
				e.Cancel = true;
			}
		}

		private void TbxSzamviteliTeljesitesDatuma_Validating(object sender, CancelEventArgs e)
		{
			if (!Enabled)
			{
				return;
			}
			if (string.IsNullOrWhiteSpace(tbxSzamviteliTeljesitesDatuma.Text.Replace(".", "")))
			{
				errorProvider.SetError(tbxSzamviteliTeljesitesDatuma, string.Empty);
				Model.Analitika.SzamviteliTeljesitesDatuma = null;
				e.Cancel = false;
			}
			else if (DateTime.TryParse(tbxSzamviteliTeljesitesDatuma.Text, out var result))
			{
				errorProvider.SetError(tbxSzamviteliTeljesitesDatuma, string.Empty);
				Model.Analitika.SzamviteliTeljesitesDatuma = result;
				e.Cancel = false;
			}
			else
			{
				errorProvider.SetError(tbxSzamviteliTeljesitesDatuma, "Adjon meg egy érvényes dátumot!");
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Unlike the other two dates, there is no empty case here: a blank box fails to parse and
		/// keeps the focus, and the model is never set to null.
		/// </summary>
		private void TbxFizetesiHatarido_Validating(object sender, CancelEventArgs e)
		{
			if (Enabled)
			{
				if (DateTime.TryParse(tbxFizetesiHatarido.Text, out var result))
				{
					errorProvider.SetError(tbxFizetesiHatarido, string.Empty);
					Model.Analitika.FizetesiHatarido = result;
					e.Cancel = false;
				}
				else
				{
					errorProvider.SetError(tbxFizetesiHatarido, "Adjon meg egy érvényes dátumot!");
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Stores the text as typed, limited to 10 characters by the box's MaxLength.
		/// </summary>
		private void TbxAzonosito_Validating(object sender, CancelEventArgs e)
		{
			if (Enabled)
			{
				Model.Analitika.Azonosito = tbxAzonosito.Text;
			}
		}

		/// <summary>
		/// Has no null check, so it relies on a model being set before the box changes.
		/// </summary>
		private void CbxOnellenorzes_CheckedChanged(object sender, EventArgs e)
		{
			Model.Onellenorzes = cbxOnellenorzes.Checked;
		}

		/// <summary>
		/// components owns the error provider and the tooltip, so disposing it releases both.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires the Validating handlers, the payment-mode handler and the
		/// cash-accounting handler. The Kisadozo label and combo start hidden, and no handler is
		/// attached to that combo here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			label1 = new System.Windows.Forms.Label();
			tbxAfaKotelezettsegDatuma = new System.Windows.Forms.MaskedTextBox();
			label2 = new System.Windows.Forms.Label();
			tbxSzamviteliTeljesitesDatuma = new System.Windows.Forms.MaskedTextBox();
			label3 = new System.Windows.Forms.Label();
			tbxFizetesiHatarido = new System.Windows.Forms.MaskedTextBox();
			label4 = new System.Windows.Forms.Label();
			cmbPenzforgalmiElszamolas = new System.Windows.Forms.ComboBox();
			lblKisadozo = new System.Windows.Forms.Label();
			cmbKisadozo = new System.Windows.Forms.ComboBox();
			label6 = new System.Windows.Forms.Label();
			cmbFizetesiMod = new System.Windows.Forms.ComboBox();
			lblAzonosito = new System.Windows.Forms.Label();
			tbxAzonosito = new System.Windows.Forms.TextBox();
			cbxOnellenorzes = new System.Windows.Forms.CheckBox();
			errorProvider = new System.Windows.Forms.ErrorProvider(components);
			toolTip = new System.Windows.Forms.ToolTip(components);
			flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
			SuspendLayout();
			flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			flowLayoutPanel1.Controls.Add(label1);
			flowLayoutPanel1.Controls.Add(tbxAfaKotelezettsegDatuma);
			flowLayoutPanel1.Controls.Add(label2);
			flowLayoutPanel1.Controls.Add(tbxSzamviteliTeljesitesDatuma);
			flowLayoutPanel1.Controls.Add(label3);
			flowLayoutPanel1.Controls.Add(tbxFizetesiHatarido);
			flowLayoutPanel1.Controls.Add(label4);
			flowLayoutPanel1.Controls.Add(cmbPenzforgalmiElszamolas);
			flowLayoutPanel1.Controls.Add(lblKisadozo);
			flowLayoutPanel1.Controls.Add(cmbKisadozo);
			flowLayoutPanel1.Controls.Add(label6);
			flowLayoutPanel1.Controls.Add(cmbFizetesiMod);
			flowLayoutPanel1.Controls.Add(lblAzonosito);
			flowLayoutPanel1.Controls.Add(tbxAzonosito);
			flowLayoutPanel1.Controls.Add(cbxOnellenorzes);
			flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			flowLayoutPanel1.Size = new System.Drawing.Size(494, 84);
			flowLayoutPanel1.TabIndex = 0;
			label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(3, 6);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(85, 13);
			label1.TabIndex = 0;
			label1.Text = "Áfa-köt. dátuma:";
			tbxAfaKotelezettsegDatuma.Location = new System.Drawing.Point(94, 3);
			tbxAfaKotelezettsegDatuma.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
			tbxAfaKotelezettsegDatuma.Mask = "0000/00/00";
			tbxAfaKotelezettsegDatuma.Name = "tbxAfaKotelezettsegDatuma";
			tbxAfaKotelezettsegDatuma.Size = new System.Drawing.Size(70, 20);
			tbxAfaKotelezettsegDatuma.TabIndex = 1;
			toolTip.SetToolTip(tbxAfaKotelezettsegDatuma, "Csak akkor kell kitölteni, ha eltér a teljesítés dátumától. Pl. késett számla.");
			tbxAfaKotelezettsegDatuma.Validating += TbxAfaKotelezettsegDatuma_Validating;
			label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(182, 6);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(102, 13);
			label2.TabIndex = 2;
			label2.Text = "Számv. telj. dátuma:";
			tbxSzamviteliTeljesitesDatuma.Location = new System.Drawing.Point(290, 3);
			tbxSzamviteliTeljesitesDatuma.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
			tbxSzamviteliTeljesitesDatuma.Mask = "0000/00/00";
			tbxSzamviteliTeljesitesDatuma.Name = "tbxSzamviteliTeljesitesDatuma";
			tbxSzamviteliTeljesitesDatuma.Size = new System.Drawing.Size(70, 20);
			tbxSzamviteliTeljesitesDatuma.TabIndex = 3;
			toolTip.SetToolTip(tbxSzamviteliTeljesitesDatuma, "Az időszak utolsó napja.");
			tbxSzamviteliTeljesitesDatuma.Validating += TbxSzamviteliTeljesitesDatuma_Validating;
			label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(378, 6);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(91, 13);
			label3.TabIndex = 4;
			label3.Text = "Fiz. hat. (ALT - 4):";
			tbxFizetesiHatarido.BackColor = System.Drawing.Color.Yellow;
			tbxFizetesiHatarido.Location = new System.Drawing.Point(3, 29);
			tbxFizetesiHatarido.Margin = new System.Windows.Forms.Padding(3, 3, 15, 3);
			tbxFizetesiHatarido.Mask = "0000/00/00";
			tbxFizetesiHatarido.Name = "tbxFizetesiHatarido";
			tbxFizetesiHatarido.Size = new System.Drawing.Size(70, 20);
			tbxFizetesiHatarido.TabIndex = 5;
			tbxFizetesiHatarido.Validating += TbxFizetesiHatarido_Validating;
			label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(91, 33);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(78, 13);
			label4.TabIndex = 6;
			label4.Text = "Pénzforg. áfás:";
			cmbPenzforgalmiElszamolas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbPenzforgalmiElszamolas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			cmbPenzforgalmiElszamolas.FormattingEnabled = true;
			cmbPenzforgalmiElszamolas.Items.AddRange(new object[2] { "N", "I" });
			cmbPenzforgalmiElszamolas.Location = new System.Drawing.Point(175, 29);
			cmbPenzforgalmiElszamolas.Name = "cmbPenzforgalmiElszamolas";
			cmbPenzforgalmiElszamolas.Size = new System.Drawing.Size(40, 21);
			cmbPenzforgalmiElszamolas.TabIndex = 7;
			cmbPenzforgalmiElszamolas.SelectedIndexChanged += CmbPenzforgalmiElszamolas_SelectedIndexChanged;
			lblKisadozo.Anchor = System.Windows.Forms.AnchorStyles.Left;
			lblKisadozo.AutoSize = true;
			lblKisadozo.Location = new System.Drawing.Point(221, 33);
			lblKisadozo.Name = "lblKisadozo";
			lblKisadozo.Size = new System.Drawing.Size(50, 13);
			lblKisadozo.TabIndex = 12;
			lblKisadozo.Text = "Kisadózó";
			lblKisadozo.Visible = false;
			cmbKisadozo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbKisadozo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			cmbKisadozo.FormattingEnabled = true;
			cmbKisadozo.Items.AddRange(new object[2] { "N", "I" });
			cmbKisadozo.Location = new System.Drawing.Point(277, 29);
			cmbKisadozo.Name = "cmbKisadozo";
			cmbKisadozo.Size = new System.Drawing.Size(40, 21);
			cmbKisadozo.TabIndex = 13;
			cmbKisadozo.Visible = false;
			label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(323, 33);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(49, 13);
			label6.TabIndex = 10;
			label6.Text = "Fiz. mód:";
			cmbFizetesiMod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbFizetesiMod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			cmbFizetesiMod.FormattingEnabled = true;
			cmbFizetesiMod.Location = new System.Drawing.Point(378, 29);
			cmbFizetesiMod.Name = "cmbFizetesiMod";
			cmbFizetesiMod.Size = new System.Drawing.Size(70, 21);
			cmbFizetesiMod.TabIndex = 11;
			cmbFizetesiMod.SelectedIndexChanged += CmbFizetesiMod_SelectedIndexChanged;
			lblAzonosito.Anchor = System.Windows.Forms.AnchorStyles.Left;
			lblAzonosito.AutoSize = true;
			lblAzonosito.Location = new System.Drawing.Point(3, 59);
			lblAzonosito.Name = "lblAzonosito";
			lblAzonosito.Size = new System.Drawing.Size(58, 13);
			lblAzonosito.TabIndex = 14;
			lblAzonosito.Text = "Azonosító:";
			lblAzonosito.Visible = false;
			tbxAzonosito.Anchor = System.Windows.Forms.AnchorStyles.Left;
			tbxAzonosito.Location = new System.Drawing.Point(67, 56);
			tbxAzonosito.MaxLength = 10;
			tbxAzonosito.Name = "tbxAzonosito";
			tbxAzonosito.Size = new System.Drawing.Size(100, 20);
			tbxAzonosito.TabIndex = 15;
			tbxAzonosito.Visible = false;
			tbxAzonosito.Validating += TbxAzonosito_Validating;
			cbxOnellenorzes.AutoSize = true;
			cbxOnellenorzes.Location = new System.Drawing.Point(173, 56);
			cbxOnellenorzes.Name = "cbxOnellenorzes";
			cbxOnellenorzes.Size = new System.Drawing.Size(87, 17);
			cbxOnellenorzes.TabIndex = 16;
			cbxOnellenorzes.Text = "Önellenőrzés";
			cbxOnellenorzes.UseVisualStyleBackColor = true;
			errorProvider.ContainerControl = this;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(flowLayoutPanel1);
			base.Name = "AnalitikaFejlecUserControl";
			base.Size = new System.Drawing.Size(500, 90);
			flowLayoutPanel1.ResumeLayout(false);
			flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
			ResumeLayout(false);
		}
	}
}
