/*
 * Shows a periodic-table grid of element buttons in a sliding frame. Clicking a button writes that
 * element's Kennzahl, Kurzzeichen, name, ionization energy and atomic weight into the ElementClass
 * object held by the dialog, then calls CloseSlider. Each constructor first builds the controls.
 * It then stores the element object, shows its Kurzzeichen in the top label when there is one,
 * focuses the matching button through SetAktive, and attaches the tooltips. SetAktive and
 * SetToolTips both need the buttons that InitializeComponent creates, so that call has to come
 * first.
 */
using System.Windows.Forms;

namespace XLabGUI
{
	/// <summary>
	/// The periodic table control
	/// </summary>
	public class PeriodensystemDlg : SlidingFrame
	{
		/// <summary>
		/// The selected element
		/// </summary>
		protected ElementClass m_objElementClass;

		#region UI-Member vars
		/// <summary>
		/// Eighty-two ToolTip fields, m_Tp1 to m_Tp82, each created in SetToolTips and bound to
		/// exactly one element button. The number in the name follows the order of the SetToolTips
		/// calls, not the element's number: m_Tp8 belongs to Be (4) and m_Tp77 to He (2). To find
		/// the tooltip of a button, search SetToolTips for the button field.
		/// </summary>
		private ToolTip m_Tp1;
		private ToolTip m_Tp2;
		private ToolTip m_Tp3;
		private ToolTip m_Tp4;
		private ToolTip m_Tp5;
		private ToolTip m_Tp6;
		private ToolTip m_Tp7;
		private ToolTip m_Tp8;
		private ToolTip m_Tp9;
		private ToolTip m_Tp10;
		private ToolTip m_Tp11;
		private ToolTip m_Tp12;
		private ToolTip m_Tp13;
		private ToolTip m_Tp14;
		private ToolTip m_Tp15;
		private ToolTip m_Tp16;
		private ToolTip m_Tp17;
		private ToolTip m_Tp18;
		private ToolTip m_Tp19;
		private ToolTip m_Tp20;
		private ToolTip m_Tp21;
		private ToolTip m_Tp22;
		private ToolTip m_Tp23;
		private ToolTip m_Tp24;
		private ToolTip m_Tp25;
		private ToolTip m_Tp26;
		private ToolTip m_Tp27;
		private ToolTip m_Tp28;
		private ToolTip m_Tp29;
		private ToolTip m_Tp30;
		private ToolTip m_Tp31;
		private ToolTip m_Tp32;
		private ToolTip m_Tp33;
		private ToolTip m_Tp34;
		private ToolTip m_Tp35;
		private ToolTip m_Tp36;
		private ToolTip m_Tp37;
		private ToolTip m_Tp38;
		private ToolTip m_Tp39;
		private ToolTip m_Tp40;
		private ToolTip m_Tp41;
		private ToolTip m_Tp42;
		private ToolTip m_Tp43;
		private ToolTip m_Tp44;
		private ToolTip m_Tp45;
		private ToolTip m_Tp46;
		private ToolTip m_Tp47;
		private ToolTip m_Tp48;
		private ToolTip m_Tp49;
		private ToolTip m_Tp50;
		private ToolTip m_Tp51;
		private ToolTip m_Tp52;
		private ToolTip m_Tp53;
		private ToolTip m_Tp54;
		private ToolTip m_Tp55;
		private ToolTip m_Tp56;
		private ToolTip m_Tp57;
		private ToolTip m_Tp58;
		private ToolTip m_Tp59;
		private ToolTip m_Tp60;
		private ToolTip m_Tp61;
		private ToolTip m_Tp62;
		private ToolTip m_Tp63;
		private ToolTip m_Tp64;
		private ToolTip m_Tp65;
		private ToolTip m_Tp66;
		private ToolTip m_Tp67;
		private ToolTip m_Tp68;
		private ToolTip m_Tp69;
		private ToolTip m_Tp70;
		private ToolTip m_Tp71;
		private ToolTip m_Tp72;
		private ToolTip m_Tp73;
		private ToolTip m_Tp74;
		private ToolTip m_Tp75;
		private ToolTip m_Tp76;
		private ToolTip m_Tp77;
		private ToolTip m_Tp78;
		private ToolTip m_Tp79;
		private ToolTip m_Tp80;
		private ToolTip m_Tp81;
		private ToolTip m_Tp82;
		/// <summary>
		/// Designer container that starts as null; Dispose only disposes it when it is non-null.
		/// The ToolTips built in SetToolTips are created without it, so they are not added to it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Element buttons. Each button's Text is its Kurzzeichen, and SetAktive matches the stored
		/// Kurzzeichen against that Text. Renaming a button's Text therefore changes which button
		/// gets focus for a given selection, even though the Click wiring stays the same.
		/// </summary>
		private System.Windows.Forms.Button m_btn_He;
		private System.Windows.Forms.Button m_btn_H;
		private System.Windows.Forms.Button m_btn_Li;
		private System.Windows.Forms.Button m_btn_Na;
		private System.Windows.Forms.Button m_btn_K;
		private System.Windows.Forms.Button m_btn_Rb;
		private System.Windows.Forms.Button m_btn_Cs;
		private System.Windows.Forms.Button m_btn_Fr;
		private System.Windows.Forms.Button m_btn_Ra;
		private System.Windows.Forms.Button m_btn_Ba;
		private System.Windows.Forms.Button m_btn_Sr;
		private System.Windows.Forms.Button m_btn_Ca;
		private System.Windows.Forms.Button m_btn_Mg;
		private System.Windows.Forms.Button m_btn_Be;
		private System.Windows.Forms.Button m_btn_Sc;
		private System.Windows.Forms.Button m_btn_Y;
		private System.Windows.Forms.Button m_btn_Ti;
		private System.Windows.Forms.Button m_btn_Zr;
		private System.Windows.Forms.Button m_btn_Hf;
		private System.Windows.Forms.Button m_btn_Rf;
		private System.Windows.Forms.Button m_btn_V;
		private System.Windows.Forms.Button m_btn_Nb;
		private System.Windows.Forms.Button m_btn_Ta;
		private System.Windows.Forms.Button m_btn_Db;
		private System.Windows.Forms.Button m_btn_Cr;
		private System.Windows.Forms.Button m_btn_Mo;
		private System.Windows.Forms.Button m_btn_Sg;
		private System.Windows.Forms.Button m_btn_Mn;
		private System.Windows.Forms.Button m_btn_Tc;
		private System.Windows.Forms.Button m_btn_Re;
		private System.Windows.Forms.Button m_btn_W;
		private System.Windows.Forms.Button m_btn_Bh;
		private System.Windows.Forms.Button m_btn_Fe;
		private System.Windows.Forms.Button m_btn_Ru;
		private System.Windows.Forms.Button m_btn_Os;
		private System.Windows.Forms.Button m_btn_Co;
		private System.Windows.Forms.Button m_btn_Hs;
		private System.Windows.Forms.Button m_btn_Cu;
		private System.Windows.Forms.Button m_btn_Uun;
		private System.Windows.Forms.Button m_btn_Pt;
		private System.Windows.Forms.Button m_btn_Pd;
		private System.Windows.Forms.Button m_btn_Ni;
		private System.Windows.Forms.Button m_btn_Mt;
		private System.Windows.Forms.Button m_btn_Rh;
		private System.Windows.Forms.Button m_btn_Zn;
		private System.Windows.Forms.Button m_btn_Uuu;
		private System.Windows.Forms.Button m_btn_Au;
		private System.Windows.Forms.Button m_btn_Ag;
		private System.Windows.Forms.Button m_btn_Ir;
		private System.Windows.Forms.Button m_btn_Hg;
		private System.Windows.Forms.Button m_btn_In;
		private System.Windows.Forms.Button m_btn_Ga;
		private System.Windows.Forms.Button m_btn_Cd;
		private System.Windows.Forms.Button m_btn_Tl;
		private System.Windows.Forms.Button m_btn_B;
		private System.Windows.Forms.Button m_btn_Al;
		private System.Windows.Forms.Button m_btn_Bi;
		private System.Windows.Forms.Button m_btn_Pb;
		private System.Windows.Forms.Button m_btn_Po;
		private System.Windows.Forms.Button m_btn_At;
		private System.Windows.Forms.Button m_btn_Rn;
		private System.Windows.Forms.Button m_btn_Sn;
		private System.Windows.Forms.Button m_btn_Ge;
		private System.Windows.Forms.Button m_btn_Si;
		private System.Windows.Forms.Button m_btn_C;
		private System.Windows.Forms.Button m_btn_N;
		private System.Windows.Forms.Button m_btn_P;
		private System.Windows.Forms.Button m_btn_As;
		private System.Windows.Forms.Button m_btn_Sb;
		private System.Windows.Forms.Button m_btn_O;
		private System.Windows.Forms.Button m_btn_S;
		private System.Windows.Forms.Button m_btn_Se;
		private System.Windows.Forms.Button m_btn_Te;
		private System.Windows.Forms.Button m_btn_I;
		private System.Windows.Forms.Button m_btn_Br;
		private System.Windows.Forms.Button m_btn_Cl;
		private System.Windows.Forms.Button m_btn_F;
		private System.Windows.Forms.Button m_btn_Xe;
		private System.Windows.Forms.Button m_btn_Kr;
		private System.Windows.Forms.Button m_btn_Ar;
		private System.Windows.Forms.Button m_btn_Ne;
		private System.Windows.Forms.Button m_btn_Uub;
		/// <summary>
		/// Image-only close button. Its Text is never set, so it stays empty, and SetAktive's
		/// EndsWith test on it is false for any non-empty Kurzzeichen.
		/// </summary>
		private System.Windows.Forms.Button m_btnClose;
		/// <summary>
		/// Only the constructors write this label. The click handlers leave it alone because each
		/// of them closes the slider right after storing the element.
		/// </summary>
		private System.Windows.Forms.Label m_lblCurrentSel;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="objOwner">Owner</param>
		public PeriodensystemDlg(Control objOwner, ElementClass objElement)
			: base(objOwner)
		{
			// Must run first: the label, the buttons and the Controls collection used by the
			// following lines and by SetAktive and SetToolTips are created here. Before this call,
			// m_lblCurrentSel and every m_btn_ field is still null.
			InitializeComponent();
			// This overload takes no position, so it stores -99 in both inherited location fields.
			// The four-argument overload copies the caller's coordinates instead.
			m_iLocationY = -99;
			m_iLocationX = -99;
			// Keeps the reference the handlers later write into. A null objElement fails with a
			// NullReferenceException at the Kurzzeichen read on the next line.
			m_objElementClass = objElement;
			// The label is decided before SetAktive runs. With an empty Kurzzeichen the label
			// keeps its designer text, which is empty, even though SetAktive then stores the Al
			// values and focuses m_btn_Al. Swapping these two steps would make the label read
			// "Current selection: Al" instead.
			if (!string.IsNullOrEmpty(m_objElementClass.Kurzzeichen))
			{
                m_lblCurrentSel.Text = "Current selection: " + m_objElementClass.Kurzzeichen;
			}

			// Must follow InitializeComponent, because it searches Controls for the button whose
			// Text ends with the stored Kurzzeichen.
			SetAktive(m_objElementClass.Kurzzeichen);
			// Runs last, once every button field has been created.
			SetToolTips();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="objOwner">Owner</param>
		/// <param name="objElement">The currently selected element</param>
		/// <param name="iLocationX">X coordinate</param>
		/// <param name="iLocationY">Y coordinate</param>
		public PeriodensystemDlg(Control objOwner, ElementClass objElement, int iLocationX, int iLocationY)
			: base(objOwner)
		{
			// Same construction order as the two-argument constructor: build the controls, store
			// the location, take the element, set the label, focus the button, attach the
			// tooltips.
			InitializeComponent();
			// The coordinates are copied unchanged into the inherited fields, with no range check,
			// so any int the caller passes, negative included, is stored as given.
			m_iLocationX = iLocationX;
			m_iLocationY = iLocationY;
			
			m_objElementClass = objElement;
			// Same rule as the other constructor: the label is only set for a non-empty
			// Kurzzeichen, and it is set before SetAktive can fill in the Al defaults.
			if (!string.IsNullOrEmpty(m_objElementClass.Kurzzeichen))
			{
                m_lblCurrentSel.Text = "Current selection: " + m_objElementClass.Kurzzeichen;
			}

			SetAktive(m_objElementClass.Kurzzeichen);
			SetToolTips();
		}

		/// <summary>
		/// Set active element
		/// </summary>
		/// <param name="p">The element as a string</param>
		private void SetAktive(string p)
		{
			// A null or empty Kurzzeichen takes the default branch. Any other value takes the
			// button search in the else branch.
			if (string.IsNullOrEmpty(m_objElementClass.Kurzzeichen))
			{
				// Default selection. Kurzzeichen, Name, IonizationsEnergiy and AtomicWeight get
				// the same four values that m_btn_Al_Click writes. Kennzahl is not assigned here,
				// so it keeps whatever value the passed object already had; m_btn_Al_Click sets it
				// to 13. Keep these lines in step with that handler when editing either one.
				m_objElementClass.Kurzzeichen = "Al";
				m_objElementClass.Name = "Aluminum";
				m_objElementClass.IonizationsEnergiy = 5.9858;
				m_objElementClass.AtomicWeight = 26.98154;
				// Setting ActiveControl gives the Al button focus when the dialog is shown, so
				// Enter or Space would trigger m_btn_Al_Click.
				ActiveControl = this.m_btn_Al;
			}
			else
			{
				// Walks the top-level Controls in the order InitializeComponent added them:
				// m_btnClose first, m_btn_H last among the buttons, then the label. The loop never
				// breaks, so if several buttons matched, the last one in that order would end up
				// as ActiveControl.
				foreach (Control control in Controls)
				{
					// Skips the label, the only non-button in Controls, so its "Current selection"
					// text can never be matched.
					if (control is System.Windows.Forms.Button)
					{
						// Every multi-letter Text ends in a lowercase letter, so each button's own
						// symbol matches only that button. "N" matches only m_btn_N, "Fe" only
						// m_btn_Fe and "Uub" only m_btn_Uub. A Kurzzeichen with no button leaves
						// ActiveControl unchanged. String.EndsWith is case-sensitive here, so "fe"
						// finds nothing.
						if (control.Text.EndsWith(m_objElementClass.Kurzzeichen))
						{
							ActiveControl = control;
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates one ToolTip per element button, 82 in all, and writes three lines into each: the
		/// element's number, its name and its atomic weight, joined by "\n", as in "1 \nHydrogen
		/// \n1.00794" for H. The texts are separate literals from the values the click handlers
		/// store, so editing one does not change the other. Calling this again builds fresh ToolTip
		/// objects and overwrites every m_Tp field.
		/// </summary>
		protected void SetToolTips()
		{
			// Every pair below follows the same pattern: construct the ToolTip, then bind the text
			// to one button. SetToolTip needs a button that InitializeComponent has already
			// created.
			this.m_Tp1 = new System.Windows.Forms.ToolTip();
			this.m_Tp1.SetToolTip(this.m_btn_H, "1 \nHydrogen \n1.00794");
			this.m_Tp2 = new System.Windows.Forms.ToolTip();
			this.m_Tp2.SetToolTip(this.m_btn_Li, "3\nLithium \n6.041");
			this.m_Tp3 = new System.Windows.Forms.ToolTip();
			this.m_Tp3.SetToolTip(this.m_btn_Na, "11\nSodium \n22.98977");
			this.m_Tp4 = new System.Windows.Forms.ToolTip();
			this.m_Tp4.SetToolTip(this.m_btn_K, "19\nPotassium \n39.0983");
			this.m_Tp5 = new System.Windows.Forms.ToolTip();
			this.m_Tp5.SetToolTip(this.m_btn_Rb, "37\nRubidium \n85.4678");
			this.m_Tp6 = new System.Windows.Forms.ToolTip();
			this.m_Tp6.SetToolTip(this.m_btn_Cs, "55\nCesium \n132.90545");
			this.m_Tp7 = new System.Windows.Forms.ToolTip();
			this.m_Tp7.SetToolTip(this.m_btn_Fr, "87\nFrancium \n223");
			this.m_Tp8 = new System.Windows.Forms.ToolTip();
			this.m_Tp8.SetToolTip(this.m_btn_Be, "4\nBeryllium \n9.01218");
			this.m_Tp9 = new System.Windows.Forms.ToolTip();
			this.m_Tp9.SetToolTip(this.m_btn_Mg, "12\nMagnesium \n24.3050");
			this.m_Tp10 = new System.Windows.Forms.ToolTip();
			this.m_Tp10.SetToolTip(this.m_btn_Ca, "20\nCalcium \n40.078");
			this.m_Tp11 = new System.Windows.Forms.ToolTip();
			this.m_Tp11.SetToolTip(this.m_btn_Sr, "38\nStrontium \n87.62");
			this.m_Tp12 = new System.Windows.Forms.ToolTip();
			this.m_Tp12.SetToolTip(this.m_btn_Ba, "56\nBarium \n137.327");
			this.m_Tp13 = new System.Windows.Forms.ToolTip();
			this.m_Tp13.SetToolTip(this.m_btn_Ra, "88\nRadium \n226");
			this.m_Tp14 = new System.Windows.Forms.ToolTip();
			this.m_Tp14.SetToolTip(this.m_btn_Sc, "21\nScandium \n44.9591");
			this.m_Tp15 = new System.Windows.Forms.ToolTip();
			this.m_Tp15.SetToolTip(this.m_btn_Y, "39\nYttrium \n88.90585");
			this.m_Tp16 = new System.Windows.Forms.ToolTip();
			this.m_Tp16.SetToolTip(this.m_btn_Ti, "22\nTitanium \n47.867");
			this.m_Tp17 = new System.Windows.Forms.ToolTip();
			this.m_Tp17.SetToolTip(this.m_btn_Zr, "40\nZirconium \n91.224");
			this.m_Tp18 = new System.Windows.Forms.ToolTip();
			this.m_Tp18.SetToolTip(this.m_btn_Hf, "72\nHafnium \n178.49");
			this.m_Tp19 = new System.Windows.Forms.ToolTip();
			this.m_Tp19.SetToolTip(this.m_btn_Rf, "104\nRutherfordium \n261");
			this.m_Tp20 = new System.Windows.Forms.ToolTip();
			this.m_Tp20.SetToolTip(this.m_btn_V, "23\nVanadium \n50.9415");
			this.m_Tp21 = new System.Windows.Forms.ToolTip();
			this.m_Tp21.SetToolTip(this.m_btn_Nb, "41\nNiobium \n92.90638");
			this.m_Tp22 = new System.Windows.Forms.ToolTip();
			this.m_Tp22.SetToolTip(this.m_btn_Ta, "73\nTantalum \n180.9479");
			this.m_Tp23 = new System.Windows.Forms.ToolTip();
			this.m_Tp23.SetToolTip(this.m_btn_Db, "105\nDubnium \n262");
			this.m_Tp24 = new System.Windows.Forms.ToolTip();
			this.m_Tp24.SetToolTip(this.m_btn_Cr, "24\nChromium\n51.9961");
			this.m_Tp25 = new System.Windows.Forms.ToolTip();
			this.m_Tp25.SetToolTip(this.m_btn_Mo, "42\nMolybdenum \n95.94");
			this.m_Tp26 = new System.Windows.Forms.ToolTip();
			this.m_Tp26.SetToolTip(this.m_btn_W, "74\nTungsten\n183.84");
			this.m_Tp27 = new System.Windows.Forms.ToolTip();
			this.m_Tp27.SetToolTip(this.m_btn_Sg, "106\nSeaborgium \n263.9415");
			this.m_Tp28 = new System.Windows.Forms.ToolTip();
			this.m_Tp28.SetToolTip(this.m_btn_Mn, "25\nManganese \n54.93805");
			this.m_Tp29 = new System.Windows.Forms.ToolTip();
			this.m_Tp29.SetToolTip(this.m_btn_Tc, "43\nTechnetium \n98");
			this.m_Tp30 = new System.Windows.Forms.ToolTip();
			this.m_Tp30.SetToolTip(this.m_btn_Re, "75\nRhenium \n186.207");
			this.m_Tp31 = new System.Windows.Forms.ToolTip();
			this.m_Tp31.SetToolTip(this.m_btn_Bh, "107\nBohrium \n264");
			this.m_Tp32 = new System.Windows.Forms.ToolTip();
			this.m_Tp32.SetToolTip(this.m_btn_Fe, "26\nIron \n55.845");
			this.m_Tp33 = new System.Windows.Forms.ToolTip();
			this.m_Tp33.SetToolTip(this.m_btn_Ru, "44\nRuthenium \n101.07");
			this.m_Tp34 = new System.Windows.Forms.ToolTip();
			this.m_Tp34.SetToolTip(this.m_btn_Os, "76\nOsmium \n190.23");
			this.m_Tp35 = new System.Windows.Forms.ToolTip();
			this.m_Tp35.SetToolTip(this.m_btn_Hs, "108\nHassium \n265");
			this.m_Tp36 = new System.Windows.Forms.ToolTip();
			this.m_Tp36.SetToolTip(this.m_btn_Co, "27\nCobalt \n58.93320");
			this.m_Tp37 = new System.Windows.Forms.ToolTip();
			this.m_Tp37.SetToolTip(this.m_btn_Rh, "45\nRhodium \n102.90550");
			this.m_Tp38 = new System.Windows.Forms.ToolTip();
			this.m_Tp38.SetToolTip(this.m_btn_Ir, "77\nIrdium \n192.217");
			this.m_Tp39 = new System.Windows.Forms.ToolTip();
			this.m_Tp39.SetToolTip(this.m_btn_Mt, "109\nMeitnerium \n268");
			this.m_Tp40 = new System.Windows.Forms.ToolTip();
			this.m_Tp40.SetToolTip(this.m_btn_Ni, "28\nNickel \n58.6934");
			this.m_Tp41 = new System.Windows.Forms.ToolTip();
			this.m_Tp41.SetToolTip(this.m_btn_Pd, "46\nPalladium \n106.42");
			this.m_Tp42 = new System.Windows.Forms.ToolTip();
			this.m_Tp42.SetToolTip(this.m_btn_Pt, "78\nPlatinium \n195.078");
			this.m_Tp43 = new System.Windows.Forms.ToolTip();
			this.m_Tp43.SetToolTip(this.m_btn_Uun, "110\nUnunnilium \n269");
			this.m_Tp44 = new System.Windows.Forms.ToolTip();
			this.m_Tp44.SetToolTip(this.m_btn_Uuu, "111\nUnununium \n272");
			this.m_Tp45 = new System.Windows.Forms.ToolTip();
			this.m_Tp45.SetToolTip(this.m_btn_Cu, "29\nCopper\n63.546");
			this.m_Tp46 = new System.Windows.Forms.ToolTip();
			this.m_Tp46.SetToolTip(this.m_btn_Ag, "47\nSilver \n107.8682");
			this.m_Tp47 = new System.Windows.Forms.ToolTip();
			this.m_Tp47.SetToolTip(this.m_btn_Au, "79\nGold \n196.96655");
			this.m_Tp48 = new System.Windows.Forms.ToolTip();
			this.m_Tp48.SetToolTip(this.m_btn_Zn, "30\nZinc \n65.39");
			this.m_Tp49 = new System.Windows.Forms.ToolTip();
			this.m_Tp49.SetToolTip(this.m_btn_Cd, "48\nCadmium \n112.411");
			this.m_Tp50 = new System.Windows.Forms.ToolTip();
			this.m_Tp50.SetToolTip(this.m_btn_Hg, "80\nMercury \n200.59");
			this.m_Tp51 = new System.Windows.Forms.ToolTip();
			// Uub's third line is only a space, so its tooltip shows no weight, while
			// m_btn_Uub_Click stores 0 as AtomicWeight.
			this.m_Tp51.SetToolTip(this.m_btn_Uub, "112\nUnunbium \n ");
			this.m_Tp52 = new System.Windows.Forms.ToolTip();
			this.m_Tp52.SetToolTip(this.m_btn_B, "5\nBoron \n10.811");
			this.m_Tp53 = new System.Windows.Forms.ToolTip();
			this.m_Tp53.SetToolTip(this.m_btn_Al, "13\nAluminum \n26.98154");
			this.m_Tp54 = new System.Windows.Forms.ToolTip();
			this.m_Tp54.SetToolTip(this.m_btn_Ga, "31\nGallium \n69.723");
			this.m_Tp55 = new System.Windows.Forms.ToolTip();
			this.m_Tp55.SetToolTip(this.m_btn_In, "49\nIndium \n114.818");
			this.m_Tp56 = new System.Windows.Forms.ToolTip();
			this.m_Tp56.SetToolTip(this.m_btn_Tl, "81\nThallium \n204.3833");
			this.m_Tp57 = new System.Windows.Forms.ToolTip();
			this.m_Tp57.SetToolTip(this.m_btn_C, "6\nCarbon \n12.0107");
			this.m_Tp58 = new System.Windows.Forms.ToolTip();
			this.m_Tp58.SetToolTip(this.m_btn_Si, "14\nSilicon \n28.0855");
			this.m_Tp59 = new System.Windows.Forms.ToolTip();
			this.m_Tp59.SetToolTip(this.m_btn_Ge, "32\nGermanium \n72.61");
			this.m_Tp60 = new System.Windows.Forms.ToolTip();
			this.m_Tp60.SetToolTip(this.m_btn_Sn, "50\nTin \n118.710");
			this.m_Tp61 = new System.Windows.Forms.ToolTip();
			this.m_Tp61.SetToolTip(this.m_btn_Pb, "82\nLead \n207.2");
			this.m_Tp62 = new System.Windows.Forms.ToolTip();
			this.m_Tp62.SetToolTip(this.m_btn_N, "7\nNitrogen \n14.00674");
			this.m_Tp63 = new System.Windows.Forms.ToolTip();
			this.m_Tp63.SetToolTip(this.m_btn_P, "15\nPhosphorus \n30.97376");
			this.m_Tp64 = new System.Windows.Forms.ToolTip();
			this.m_Tp64.SetToolTip(this.m_btn_As, "33\nArsenic \n74.92160");
			this.m_Tp65 = new System.Windows.Forms.ToolTip();
			this.m_Tp65.SetToolTip(this.m_btn_Sb, "51\nAntimony \n121.760");
			this.m_Tp66 = new System.Windows.Forms.ToolTip();
			this.m_Tp66.SetToolTip(this.m_btn_Bi, "83\nBismuth \n208.98038");
			this.m_Tp67 = new System.Windows.Forms.ToolTip();
			// From here to the end, the texts carry a trailing space after the weight. It is part
			// of the displayed string and has no effect on any stored value.
			this.m_Tp67.SetToolTip(this.m_btn_O, "8\nOxygen \n15.9994 ");
			this.m_Tp68 = new System.Windows.Forms.ToolTip();
			this.m_Tp68.SetToolTip(this.m_btn_S, "16\nSulfur \n32.066 ");
			this.m_Tp69 = new System.Windows.Forms.ToolTip();
			this.m_Tp69.SetToolTip(this.m_btn_Se, "34\nSelenium \n78.96 ");
			this.m_Tp70 = new System.Windows.Forms.ToolTip();
			this.m_Tp70.SetToolTip(this.m_btn_Te, "52\nTellurium \n127.60 ");
			this.m_Tp71 = new System.Windows.Forms.ToolTip();
			this.m_Tp71.SetToolTip(this.m_btn_Po, "84\nPolonium \n209 ");
			this.m_Tp72 = new System.Windows.Forms.ToolTip();
			this.m_Tp72.SetToolTip(this.m_btn_F, "9\nFluonine \n18.99840 ");
			this.m_Tp73 = new System.Windows.Forms.ToolTip();
			this.m_Tp73.SetToolTip(this.m_btn_Cl, "17\nChlorine \n35.4527 ");
			this.m_Tp74 = new System.Windows.Forms.ToolTip();
			this.m_Tp74.SetToolTip(this.m_btn_Br, "35\nBromine \n79.904 ");
			this.m_Tp75 = new System.Windows.Forms.ToolTip();
			this.m_Tp75.SetToolTip(this.m_btn_I, "53\nIodine \n126.90447 ");
			this.m_Tp76 = new System.Windows.Forms.ToolTip();
			this.m_Tp76.SetToolTip(this.m_btn_At, "85\nAstatine \n210 ");
			this.m_Tp77 = new System.Windows.Forms.ToolTip();
			this.m_Tp77.SetToolTip(this.m_btn_He, "2\nHelium \n4.00260 ");
			this.m_Tp78 = new System.Windows.Forms.ToolTip();
			this.m_Tp78.SetToolTip(this.m_btn_Ne, "10\nNeon \n20.1797 ");
			this.m_Tp79 = new System.Windows.Forms.ToolTip();
			this.m_Tp79.SetToolTip(this.m_btn_Ar, "18\nArgon \n39.948 ");
			this.m_Tp80 = new System.Windows.Forms.ToolTip();
			this.m_Tp80.SetToolTip(this.m_btn_Kr, "36\nKrypton \n83.80 ");
			this.m_Tp81 = new System.Windows.Forms.ToolTip();
			this.m_Tp81.SetToolTip(this.m_btn_Xe, "54\nXenon \n131.29 ");
			this.m_Tp82 = new System.Windows.Forms.ToolTip();
			this.m_Tp82.SetToolTip(this.m_btn_Rn, "86\nRadon \n222 ");
		}

		#region UI Controls
		/// <summary>
		/// Every element handler follows this pattern: five literal assignments to the shared
		/// m_objElementClass, then CloseSlider. After this handler the object holds Kennzahl 1,
		/// Kurzzeichen "H", Name "Hydrogen", IonizationsEnergiy 13.5984 and AtomicWeight 1.00794. A
		/// dialog later built with the same object labels it "Current selection: H" and focuses
		/// m_btn_H.
		/// </summary>
		private void m_btn_H_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 1;
			m_objElementClass.Kurzzeichen = "H";
			m_objElementClass.Name = "Hydrogen";
			m_objElementClass.IonizationsEnergiy = 13.5984;
			m_objElementClass.AtomicWeight = 1.00794;
			// CloseSlider comes after all five fields are written, so the selection is complete
			// before the frame starts closing.
			this.CloseSlider();
		}

		/// <summary>
		/// The values here are literals, independent of the Li tooltip text; a change in one place
		/// is not carried over to the other.
		/// </summary>
		private void m_btn_Li_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 3;
			m_objElementClass.Kurzzeichen = "Li";
			m_objElementClass.Name = "Lithium";
			m_objElementClass.IonizationsEnergiy = 5.3917;
			m_objElementClass.AtomicWeight = 6.941;
			this.CloseSlider();
		}

		private void m_btn_Na_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 11;
			m_objElementClass.Kurzzeichen = "Na";
			m_objElementClass.Name = "Sodium";
			m_objElementClass.IonizationsEnergiy = 5.1391;
			m_objElementClass.AtomicWeight = 22.98977;
			this.CloseSlider();
		}

		private void m_btn_K_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 19;
			m_objElementClass.Kurzzeichen = "K";
			m_objElementClass.Name = "Potassium";
			m_objElementClass.IonizationsEnergiy = 4.3407;
			m_objElementClass.AtomicWeight = 39.0983;
			this.CloseSlider();
		}

		private void m_btn_Rb_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 37;
			m_objElementClass.Kurzzeichen = "Rb";
			m_objElementClass.Name = "Rubidium";
			m_objElementClass.IonizationsEnergiy = 4.1771;
			m_objElementClass.AtomicWeight = 85.4678;
			this.CloseSlider();
		}

		private void m_btn_Cs_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 55;
			m_objElementClass.Kurzzeichen = "Cs";
			m_objElementClass.Name = "Cesium";
			m_objElementClass.IonizationsEnergiy = 3.8939;
			m_objElementClass.AtomicWeight = 132.90545;
			this.CloseSlider();
		}

		/// <summary>
		/// The integer literal 223 is converted implicitly to the double 223.0. The same applies to
		/// every whole-number weight below, such as 226 for Ra and 261 for Rf.
		/// </summary>
		private void m_btn_Fr_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 87;
			m_objElementClass.Kurzzeichen = "Fr";
			m_objElementClass.Name = "Francium";
			m_objElementClass.IonizationsEnergiy = 4.0727;
			m_objElementClass.AtomicWeight = 223;
			this.CloseSlider();
		}

		private void m_btn_Ra_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 88;
			m_objElementClass.Kurzzeichen = "Ra";
			m_objElementClass.Name = "Radium";
			m_objElementClass.IonizationsEnergiy = 5.2784;
			m_objElementClass.AtomicWeight = 226;
			this.CloseSlider();
		}

		private void m_btn_Ba_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 56;
			m_objElementClass.Kurzzeichen = "Ba";
			m_objElementClass.Name = "Barium";
			m_objElementClass.IonizationsEnergiy = 5.2117;
			m_objElementClass.AtomicWeight = 137.327;
			this.CloseSlider();
		}

		private void m_btn_Mg_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 12;
			m_objElementClass.Kurzzeichen = "Mg";
			m_objElementClass.Name = "Magnesium";
			m_objElementClass.IonizationsEnergiy = 7.6462;
			m_objElementClass.AtomicWeight = 24.305;
			this.CloseSlider();
		}

		private void m_btn_Ca_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 20;
			m_objElementClass.Kurzzeichen = "Ca";
			m_objElementClass.Name = "Calcium";
			m_objElementClass.IonizationsEnergiy = 6.1132;
			m_objElementClass.AtomicWeight = 40.078;
			this.CloseSlider();
		}

		private void m_btn_Sr_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 38;
			m_objElementClass.Kurzzeichen = "Sr";
			m_objElementClass.Name = "Strontium";
			m_objElementClass.IonizationsEnergiy = 5.6949;
			m_objElementClass.AtomicWeight = 87.62;
			this.CloseSlider();
		}

		/// <summary>
		/// The handlers are ordered roughly by button column, not by Kennzahl; Be comes after Sr
		/// here. Find a handler by its symbol suffix, not by its position in the file.
		/// </summary>
		private void m_btn_Be_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 4;
			m_objElementClass.Kurzzeichen = "Be";
			m_objElementClass.Name = "Beryllium";
			m_objElementClass.IonizationsEnergiy = 9.3227;
			m_objElementClass.AtomicWeight = 9.01218;
			this.CloseSlider();
		}

		private void m_btn_Sc_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 21;
			m_objElementClass.Kurzzeichen = "Sc";
			m_objElementClass.Name = "Scandium";
			m_objElementClass.IonizationsEnergiy = 6.5615;
			m_objElementClass.AtomicWeight = 44.95591;
			this.CloseSlider();
		}

		private void m_btn_Y_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 39;
			m_objElementClass.Kurzzeichen = "Y";
			m_objElementClass.Name = "Yttrium";
			m_objElementClass.IonizationsEnergiy = 6.2171;
			m_objElementClass.AtomicWeight = 88.90585;
			this.CloseSlider();
		}

		private void m_btn_Ti_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 22;
			m_objElementClass.Kurzzeichen = "Ti";
			m_objElementClass.Name = "Titanium";
			m_objElementClass.IonizationsEnergiy = 6.8281;
			m_objElementClass.AtomicWeight = 47.867;
			this.CloseSlider();
		}

		private void m_btn_Zr_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 40;
			m_objElementClass.Kurzzeichen = "Zr";
			// The Name literal is stored exactly as written. Kurzzeichen "Zr" is what SetAktive
			// and the label use, so Name text has no effect on focus or on the label.
			m_objElementClass.Name = "Zicronium";
			m_objElementClass.IonizationsEnergiy = 6.6339;
			m_objElementClass.AtomicWeight = 91.224;
			this.CloseSlider();
		}

		private void m_btn_Hf_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 72;
			m_objElementClass.Kurzzeichen = "Hf";
			m_objElementClass.Name = "Hafnium";
			m_objElementClass.IonizationsEnergiy = 6.8251;
			m_objElementClass.AtomicWeight = 178.49;
			this.CloseSlider();
		}

		private void m_btn_Rf_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 104;
			m_objElementClass.Kurzzeichen = "Rf";
			m_objElementClass.Name = "Rutherfordium";
			// Written as 6.00000, which is the double 6.0; the trailing zeros have no effect.
			m_objElementClass.IonizationsEnergiy = 6.00000;
			m_objElementClass.AtomicWeight = 261;
			this.CloseSlider();
		}

		private void m_btn_V_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 23;
			m_objElementClass.Kurzzeichen = "V";
			m_objElementClass.Name = "Vanadium";
			m_objElementClass.IonizationsEnergiy = 6.7462;
			m_objElementClass.AtomicWeight = 50.9415;
			this.CloseSlider();
		}

		private void m_btn_Nb_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 41;
			m_objElementClass.Kurzzeichen = "Nb";
			m_objElementClass.Name = "Niobium";
			m_objElementClass.IonizationsEnergiy = 6.7589;
			m_objElementClass.AtomicWeight = 92.90638;
			this.CloseSlider();
		}

		private void m_btn_Ta_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 73;
			m_objElementClass.Kurzzeichen = "Ta";
			m_objElementClass.Name = "Tantalum";
			m_objElementClass.IonizationsEnergiy = 7.5496;
			m_objElementClass.AtomicWeight = 180.9479;
			this.CloseSlider();
		}

		private void m_btn_Db_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 105;
			m_objElementClass.Kurzzeichen = "Db";
			m_objElementClass.Name = "Dubnium";
			// Db stores 0.00000 as IonizationsEnergiy. Code that reads the field after this choice
			// gets 0.0, as it also does for At, Sg, Bh, Hs, Mt, Uun, Uuu and Uub.
			m_objElementClass.IonizationsEnergiy = 0.00000;
			m_objElementClass.AtomicWeight = 262;
			this.CloseSlider();
		}

		/// <summary>
		/// From here the handlers run through the right-hand columns, starting with He, Ne, Ar, Kr,
		/// Xe and Rn. Each is still wired only through the Click line of its own button in
		/// InitializeComponent.
		/// </summary>
		private void m_btn_He_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 2;
			m_objElementClass.Kurzzeichen = "He";
			m_objElementClass.Name = "Helium";
			m_objElementClass.IonizationsEnergiy = 24.5874;
			m_objElementClass.AtomicWeight = 4.00260;
			this.CloseSlider();
		}

		private void m_btn_Ne_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 10;
			m_objElementClass.Kurzzeichen = "Ne";
			m_objElementClass.Name = "Neon";
			m_objElementClass.IonizationsEnergiy = 21.5646;
			m_objElementClass.AtomicWeight = 20.1797;
			this.CloseSlider();
		}

		private void m_btn_Ar_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 18;
			m_objElementClass.Kurzzeichen = "Ar";
			m_objElementClass.Name = "Argon";
			m_objElementClass.IonizationsEnergiy = 15.7596;
			m_objElementClass.AtomicWeight = 39.9480;
			this.CloseSlider();
		}

		private void m_btn_Kr_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 36;
			m_objElementClass.Kurzzeichen = "Kr";
			m_objElementClass.Name = "Krypton";
			m_objElementClass.IonizationsEnergiy = 13.9996;
			m_objElementClass.AtomicWeight = 83.80;
			this.CloseSlider();
		}

		private void m_btn_Xe_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 54;
			m_objElementClass.Kurzzeichen = "Xe";
			m_objElementClass.Name = "Xenon";
			m_objElementClass.IonizationsEnergiy = 12.1298;
			m_objElementClass.AtomicWeight = 131.29;
			this.CloseSlider();
		}

		private void m_btn_Rn_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 86;
			m_objElementClass.Kurzzeichen = "Rn";
			m_objElementClass.Name = "Radon";
			m_objElementClass.IonizationsEnergiy = 10.7485;
			m_objElementClass.AtomicWeight = 222;
			this.CloseSlider();
		}

		private void m_btn_At_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 85;
			m_objElementClass.Kurzzeichen = "At";
			m_objElementClass.Name = "Astatine";
			// At also stores 0.00000 as IonizationsEnergiy, like the other handlers listed at Db.
			m_objElementClass.IonizationsEnergiy = 0.00000;
			m_objElementClass.AtomicWeight = 210;
			this.CloseSlider();
		}

		private void m_btn_I_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 53;
			m_objElementClass.Kurzzeichen = "I";
			m_objElementClass.Name = "Iodine";
			m_objElementClass.IonizationsEnergiy = 10.4513;
			m_objElementClass.AtomicWeight = 126.90447;
			this.CloseSlider();
		}

		private void m_btn_Br_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 35;
			m_objElementClass.Kurzzeichen = "Br";
			m_objElementClass.Name = "Bromine";
			m_objElementClass.IonizationsEnergiy = 11.8138;
			m_objElementClass.AtomicWeight = 79.904;
			this.CloseSlider();
		}

		private void m_btn_Cl_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 17;
			m_objElementClass.Kurzzeichen = "Cl";
			m_objElementClass.Name = "Chlorine";
			m_objElementClass.IonizationsEnergiy = 12.9676;
			m_objElementClass.AtomicWeight = 35.4527;
			this.CloseSlider();
		}

		private void m_btn_F_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 9;
			m_objElementClass.Kurzzeichen = "F";
			m_objElementClass.Name = "Fluorine";
			m_objElementClass.IonizationsEnergiy = 17.4228;
			m_objElementClass.AtomicWeight = 18.9984;
			this.CloseSlider();
		}

		private void m_btn_O_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 8;
			m_objElementClass.Kurzzeichen = "O";
			m_objElementClass.Name = "Oxygen";
			m_objElementClass.IonizationsEnergiy = 13.6181;
			m_objElementClass.AtomicWeight = 15.99400;
			this.CloseSlider();
		}

		private void m_btn_S_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 16;
			m_objElementClass.Kurzzeichen = "S";
			m_objElementClass.Name = "Sulfur";
			m_objElementClass.IonizationsEnergiy = 10.3600;
			m_objElementClass.AtomicWeight = 32.06600;
			this.CloseSlider();
		}

		private void m_btn_Se_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 34;
			m_objElementClass.Kurzzeichen = "Se";
			m_objElementClass.Name = "Selenium";
			m_objElementClass.IonizationsEnergiy = 9.7524;
			m_objElementClass.AtomicWeight = 78.96;
			this.CloseSlider();
		}

		private void m_btn_Te_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 52;
			m_objElementClass.Kurzzeichen = "Te";
			m_objElementClass.Name = "Tellurium";
			m_objElementClass.IonizationsEnergiy = 9.0096;
			m_objElementClass.AtomicWeight = 127.60000;
			this.CloseSlider();
		}

		private void m_btn_Po_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 84;
			m_objElementClass.Kurzzeichen = "Po";
			m_objElementClass.Name = "Polonium";
			m_objElementClass.IonizationsEnergiy = 8.4170;
			m_objElementClass.AtomicWeight = 209;
			this.CloseSlider();
		}

		private void m_btn_N_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 7;
			m_objElementClass.Kurzzeichen = "N";
			m_objElementClass.Name = "Nitrogen";
			m_objElementClass.IonizationsEnergiy = 14.5341;
			m_objElementClass.AtomicWeight = 14.00674;
			this.CloseSlider();
		}

		private void m_btn_P_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 15;
			m_objElementClass.Kurzzeichen = "P";
			m_objElementClass.Name = "Phosphorus";
			m_objElementClass.IonizationsEnergiy = 10.4867;
			m_objElementClass.AtomicWeight = 30.97376;
			this.CloseSlider();
		}

		private void m_btn_As_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 33;
			m_objElementClass.Kurzzeichen = "As";
			m_objElementClass.Name = "Arsenic";
			m_objElementClass.IonizationsEnergiy = 9.7886;
			m_objElementClass.AtomicWeight = 74.92160;
			this.CloseSlider();
		}

		private void m_btn_Sb_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 51;
			m_objElementClass.Kurzzeichen = "Sb";
			m_objElementClass.Name = "Antimony";
			m_objElementClass.IonizationsEnergiy = 8.6084;
			m_objElementClass.AtomicWeight = 121.76;
			this.CloseSlider();
		}

		private void m_btn_Bi_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 83;
			m_objElementClass.Kurzzeichen = "Bi";
			m_objElementClass.Name = "Bismuth";
			m_objElementClass.IonizationsEnergiy = 7.2856;
			m_objElementClass.AtomicWeight = 208.98038;
			this.CloseSlider();
		}

		private void m_btn_C_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 6;
			m_objElementClass.Kurzzeichen = "C";
			m_objElementClass.Name = "Carbon";
			m_objElementClass.IonizationsEnergiy = 11.2603;
			m_objElementClass.AtomicWeight = 12.01070;
			this.CloseSlider();
		}

		private void m_btn_B_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 5;
			m_objElementClass.Kurzzeichen = "B";
			m_objElementClass.Name = "Boron";
			m_objElementClass.IonizationsEnergiy = 8.2980;
			m_objElementClass.AtomicWeight = 10.81100;
			this.CloseSlider();
		}

		private void m_btn_Si_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 14;
			m_objElementClass.Kurzzeichen = "Si";
			m_objElementClass.Name = "Silicon";
			m_objElementClass.IonizationsEnergiy = 8.1517;
			m_objElementClass.AtomicWeight = 28.08550;
			this.CloseSlider();
		}

		/// <summary>
		/// Writes the same four values that SetAktive uses as its default, plus Kennzahl 13.
		/// Choosing Al and closing without a selection on an empty object therefore store the same
		/// values, except for Kennzahl.
		/// </summary>
		private void m_btn_Al_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 13;
			m_objElementClass.Kurzzeichen = "Al";
			m_objElementClass.Name = "Aluminum";
			m_objElementClass.IonizationsEnergiy = 5.9858;
			m_objElementClass.AtomicWeight = 26.98154;
			this.CloseSlider();
		}

		private void m_btn_Ge_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 32;
			m_objElementClass.Kurzzeichen = "Ge";
			m_objElementClass.Name = "Germanium";
			m_objElementClass.IonizationsEnergiy = 7.8994;
			m_objElementClass.AtomicWeight = 72.61000;
			this.CloseSlider();
		}

		private void m_btn_Ga_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 31;
			m_objElementClass.Kurzzeichen = "Ga";
			m_objElementClass.Name = "Gallium";
			m_objElementClass.IonizationsEnergiy = 5.9993;
			m_objElementClass.AtomicWeight = 69.72300;
			this.CloseSlider();
		}

		private void m_btn_Sn_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 50;
			m_objElementClass.Kurzzeichen = "Sn";
			m_objElementClass.Name = "Tin";
			m_objElementClass.IonizationsEnergiy = 7.3439;
			m_objElementClass.AtomicWeight = 118.71;
			this.CloseSlider();
		}

		private void m_btn_In_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 49;
			m_objElementClass.Kurzzeichen = "In";
			m_objElementClass.Name = "Indium";
			m_objElementClass.IonizationsEnergiy = 5.7864;
			m_objElementClass.AtomicWeight = 114.818;
			this.CloseSlider();
		}

		private void m_btn_Tl_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 81;
			m_objElementClass.Kurzzeichen = "Tl";
			m_objElementClass.Name = "Thallium";
			m_objElementClass.IonizationsEnergiy = 6.1082;
			m_objElementClass.AtomicWeight = 204.38330;
			this.CloseSlider();
		}

		private void m_btn_Pb_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 82;
			m_objElementClass.Kurzzeichen = "Pb";
			m_objElementClass.Name = "Lead";
			m_objElementClass.IonizationsEnergiy = 7.4167;
			m_objElementClass.AtomicWeight = 207.2;
			this.CloseSlider();
		}

		private void m_btn_Zn_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 30;
			m_objElementClass.Kurzzeichen = "Zn";
			m_objElementClass.Name = "Zinc";
			m_objElementClass.IonizationsEnergiy = 9.3942;
			m_objElementClass.AtomicWeight = 65.39;
			this.CloseSlider();
		}

		private void m_btn_Cd_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 48;
			m_objElementClass.Kurzzeichen = "Cd";
			m_objElementClass.Name = "Cadmium";
			m_objElementClass.IonizationsEnergiy = 8.9938;
			m_objElementClass.AtomicWeight = 112.411;
			this.CloseSlider();
		}

		private void m_btn_Hg_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 80;
			m_objElementClass.Kurzzeichen = "Hg";
			m_objElementClass.Name = "Mercury";
			m_objElementClass.IonizationsEnergiy = 10.4375;
			m_objElementClass.AtomicWeight = 200.59;
			this.CloseSlider();
		}

		private void m_btn_Uub_Click(object sender, System.EventArgs e)
		{
			// Uub is the only handler that stores 0 for both AtomicWeight and IonizationsEnergiy.
			// Code that divides by the weight after this choice would divide by zero.
			m_objElementClass.Kennzahl = 112;
			m_objElementClass.Kurzzeichen = "Uub";
			m_objElementClass.Name = "Ununbium";
			m_objElementClass.IonizationsEnergiy = 0.00000;
			m_objElementClass.AtomicWeight = 0;
			this.CloseSlider();
		}

		private void m_btn_Cu_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 29;
			m_objElementClass.Kurzzeichen = "Cu";
			m_objElementClass.Name = "Copper";
			m_objElementClass.IonizationsEnergiy = 7.72640;
			m_objElementClass.AtomicWeight = 63.54600;
			this.CloseSlider();
		}

		private void m_btn_Ag_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 47;
			m_objElementClass.Kurzzeichen = "Ag";
			m_objElementClass.Name = "Silver";
			m_objElementClass.IonizationsEnergiy = 7.5762;
			m_objElementClass.AtomicWeight = 107.8682;
			this.CloseSlider();
		}

		private void m_btn_Au_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 79;
			m_objElementClass.Kurzzeichen = "Au";
			m_objElementClass.Name = "Gold";
			m_objElementClass.IonizationsEnergiy = 9.2255;
			m_objElementClass.AtomicWeight = 196.96655;
			this.CloseSlider();
		}

		private void m_btn_Uuu_Click(object sender, System.EventArgs e)
		{
			// Uuu, like Uun below, stores 0 as IonizationsEnergiy but a whole-number AtomicWeight,
			// here 272.0.
			m_objElementClass.Kennzahl = 111;
			m_objElementClass.Kurzzeichen = "Uuu";
			m_objElementClass.Name = "Unununium";
			m_objElementClass.IonizationsEnergiy = 0.00000;
			m_objElementClass.AtomicWeight = 272;
			this.CloseSlider();
		}

		private void m_btn_Ni_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 28;
			m_objElementClass.Kurzzeichen = "Ni";
			m_objElementClass.Name = "Nickel";
			m_objElementClass.IonizationsEnergiy = 7.6398;
			m_objElementClass.AtomicWeight = 58.69340;
			this.CloseSlider();
		}

		private void m_btn_Pd_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 46;
			m_objElementClass.Kurzzeichen = "Pd";
			m_objElementClass.Name = "Palladium";
			m_objElementClass.IonizationsEnergiy = 8.3369;
			m_objElementClass.AtomicWeight = 106.42;
			this.CloseSlider();
		}

		private void m_btn_Pt_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 78;
			m_objElementClass.Kurzzeichen = "Pt";
			m_objElementClass.Name = "Platinum";
			m_objElementClass.IonizationsEnergiy = 8.9587;
			m_objElementClass.AtomicWeight = 195.078;
			this.CloseSlider();
		}

		private void m_btn_Uun_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 110;
			m_objElementClass.Kurzzeichen = "Uun";
			m_objElementClass.Name = "Ununnilium";
			m_objElementClass.IonizationsEnergiy = 0.00000;
			m_objElementClass.AtomicWeight = 269;
			this.CloseSlider();
		}

		private void m_btn_Cr_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 24;
			m_objElementClass.Kurzzeichen = "Cr";
			m_objElementClass.Name = "Chromium";
			m_objElementClass.IonizationsEnergiy = 6.7665;
			m_objElementClass.AtomicWeight = 51.9961;
			this.CloseSlider();
		}

		private void m_btn_Mo_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 42;
			m_objElementClass.Kurzzeichen = "Mo";
			m_objElementClass.Name = "Molybdenum";
			m_objElementClass.IonizationsEnergiy = 7.0924;
			m_objElementClass.AtomicWeight = 95.94;
			this.CloseSlider();
		}

		/// <summary>
		/// Kurzzeichen "W" is a single uppercase letter. No other button Text ends in "W", so
		/// SetAktive still finds only m_btn_W.
		/// </summary>
		private void m_btn_W_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 74;
			m_objElementClass.Kurzzeichen = "W";
			m_objElementClass.Name = "Tungsen";
			m_objElementClass.IonizationsEnergiy = 7.8640;
			m_objElementClass.AtomicWeight = 183.84;
			this.CloseSlider();
		}

		private void m_btn_Sg_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 106;
			m_objElementClass.Kurzzeichen = "Sg";
			m_objElementClass.Name = "Seaborgium";
			m_objElementClass.IonizationsEnergiy = 0.00000;
			m_objElementClass.AtomicWeight = 263;
			this.CloseSlider();
		}

		private void m_btn_Bh_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 107;
			m_objElementClass.Kurzzeichen = "Bh";
			m_objElementClass.Name = "Bohrium";
			m_objElementClass.IonizationsEnergiy = 0.00000;
			m_objElementClass.AtomicWeight = 264;
			this.CloseSlider();
		}

		private void m_btn_Re_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 75;
			m_objElementClass.Kurzzeichen = "Re";
			m_objElementClass.Name = "Rhenium";
			m_objElementClass.IonizationsEnergiy = 7.8335;
			m_objElementClass.AtomicWeight = 186.207;
			this.CloseSlider();
		}

		private void m_btn_Tc_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 43;
			m_objElementClass.Kurzzeichen = "Tc";
			m_objElementClass.Name = "Technetium";
			m_objElementClass.IonizationsEnergiy = 7.2800;
			m_objElementClass.AtomicWeight = 98;
			this.CloseSlider();
		}

		private void m_btn_Mn_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 25;
			m_objElementClass.Kurzzeichen = "Mn";
			m_objElementClass.Name = "Maganese";
			m_objElementClass.IonizationsEnergiy = 7.4340;
			m_objElementClass.AtomicWeight = 54.93805;
			this.CloseSlider();
		}

		private void m_btn_Fe_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 26;
			m_objElementClass.Kurzzeichen = "Fe";
			m_objElementClass.Name = "Iron";
			m_objElementClass.IonizationsEnergiy = 7.9024;
			m_objElementClass.AtomicWeight = 55.845;
			this.CloseSlider();
		}

		private void m_btn_Ru_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 44;
			m_objElementClass.Kurzzeichen = "Ru";
			m_objElementClass.Name = "Ruthenium";
			// 7.36050 is the same double as 7.3605; the trailing zero and the space before the
			// semicolon do not change the stored value.
			m_objElementClass.IonizationsEnergiy = 7.36050 ;
			m_objElementClass.AtomicWeight = 101.07;
			this.CloseSlider();
		}

		private void m_btn_Os_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 76;
			m_objElementClass.Kurzzeichen = "Os";
			m_objElementClass.Name = "Osmium";
			m_objElementClass.IonizationsEnergiy = 8.4382;
			m_objElementClass.AtomicWeight = 190.23;

			// Same order as the other handlers: all fields first, then close.
			this.CloseSlider();
		}

		private void m_btn_Hs_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 108;
			m_objElementClass.Kurzzeichen = "Hs";
			m_objElementClass.Name = "Hassium";
			m_objElementClass.IonizationsEnergiy = 0.00000;
			m_objElementClass.AtomicWeight = 265;
			this.CloseSlider();
		}

		private void m_btn_Co_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 27;
			m_objElementClass.Kurzzeichen = "Co";
			m_objElementClass.Name = "Cobalt";
			m_objElementClass.IonizationsEnergiy = 7.88100 ;
			m_objElementClass.AtomicWeight = 58.93320;
			this.CloseSlider();
		}

		private void m_btn_Rh_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 45;
			m_objElementClass.Kurzzeichen = "Rh";
			m_objElementClass.Name = "Rhodium";
			m_objElementClass.IonizationsEnergiy = 7.45890;
			m_objElementClass.AtomicWeight = 102.9055;
			this.CloseSlider();
		}

		private void m_btn_Ir_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 77;
			m_objElementClass.Kurzzeichen = "Ir";
			m_objElementClass.Name = "Iridium";
			m_objElementClass.IonizationsEnergiy = 8.96700;
			m_objElementClass.AtomicWeight = 192.217;
			this.CloseSlider();
		}

		private void m_btn_Mt_Click(object sender, System.EventArgs e)
		{
			m_objElementClass.Kennzahl = 109;
			m_objElementClass.Kurzzeichen = "Mt";
			m_objElementClass.Name = "Meitnerium";
			m_objElementClass.IonizationsEnergiy = 0.00000;
			m_objElementClass.AtomicWeight = 268;
			this.CloseSlider();
		}

		/// <summary>
		/// Closes without writing anything, so the object keeps what it held on entry. If its
		/// Kurzzeichen was empty, SetAktive has already stored the Al defaults, so even a cancelled
		/// dialog leaves Al in the object.
		/// </summary>
		private void m_btnClose_Click(object sender, System.EventArgs e)
		{
			this.CloseSlider();
		}
		#endregion

		#region Dispose, InitializeComponent
		/// <summary>
		/// Standard dispose pattern: managed resources are released only when disposing is true,
		/// then the base class cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The null check lets Dispose run safely when no designer container was created.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Called on both paths, so the base frame and its child controls are disposed even
			// when components is null.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout. Every element button is 30 by 30 pixels, on a 29-pixel pitch
		/// starting at x 3 and y 27, so neighbouring buttons overlap by one pixel. For example, Fe
		/// at (206, 114) sits in column (206 − 3) / 29 = 7, row (114 − 27) / 29 = 3. The farthest
		/// button ends at 496 + 30 = 526 by 201 + 30 = 231, inside the 530 by 234 client area. Uun,
		/// Uuu and Uub use a 6-point font and the other element buttons 6.75, so the three-letter
		/// symbols fit. The Controls.Add order sets the search order used by SetAktive.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_btn_He = new System.Windows.Forms.Button();
			this.m_btn_H = new System.Windows.Forms.Button();
			this.m_btn_Li = new System.Windows.Forms.Button();
			this.m_btn_Na = new System.Windows.Forms.Button();
			this.m_btn_K = new System.Windows.Forms.Button();
			this.m_btn_Rb = new System.Windows.Forms.Button();
			this.m_btn_Cs = new System.Windows.Forms.Button();
			this.m_btn_Fr = new System.Windows.Forms.Button();
			this.m_btn_Ra = new System.Windows.Forms.Button();
			this.m_btn_Ba = new System.Windows.Forms.Button();
			this.m_btn_Sr = new System.Windows.Forms.Button();
			this.m_btn_Ca = new System.Windows.Forms.Button();
			this.m_btn_Mg = new System.Windows.Forms.Button();
			this.m_btn_Be = new System.Windows.Forms.Button();
			this.m_btn_Sc = new System.Windows.Forms.Button();
			this.m_btn_Y = new System.Windows.Forms.Button();
			this.m_btn_Ti = new System.Windows.Forms.Button();
			this.m_btn_Zr = new System.Windows.Forms.Button();
			this.m_btn_Hf = new System.Windows.Forms.Button();
			this.m_btn_Rf = new System.Windows.Forms.Button();
			this.m_btn_V = new System.Windows.Forms.Button();
			this.m_btn_Nb = new System.Windows.Forms.Button();
			this.m_btn_Ta = new System.Windows.Forms.Button();
			this.m_btn_Db = new System.Windows.Forms.Button();
			this.m_btn_Cr = new System.Windows.Forms.Button();
			this.m_btn_Mo = new System.Windows.Forms.Button();
			this.m_btn_Sg = new System.Windows.Forms.Button();
			this.m_btn_Mn = new System.Windows.Forms.Button();
			this.m_btn_Tc = new System.Windows.Forms.Button();
			this.m_btn_Re = new System.Windows.Forms.Button();
			this.m_btn_W = new System.Windows.Forms.Button();
			this.m_btn_Bh = new System.Windows.Forms.Button();
			this.m_btn_Fe = new System.Windows.Forms.Button();
			this.m_btn_Ru = new System.Windows.Forms.Button();
			this.m_btn_Os = new System.Windows.Forms.Button();
			this.m_btn_Co = new System.Windows.Forms.Button();
			this.m_btn_Hs = new System.Windows.Forms.Button();
			this.m_btn_Cu = new System.Windows.Forms.Button();
			this.m_btn_Uun = new System.Windows.Forms.Button();
			this.m_btn_Pt = new System.Windows.Forms.Button();
			this.m_btn_Pd = new System.Windows.Forms.Button();
			this.m_btn_Ni = new System.Windows.Forms.Button();
			this.m_btn_Mt = new System.Windows.Forms.Button();
			this.m_btn_Rh = new System.Windows.Forms.Button();
			this.m_btn_Zn = new System.Windows.Forms.Button();
			this.m_btn_Uuu = new System.Windows.Forms.Button();
			this.m_btn_Au = new System.Windows.Forms.Button();
			this.m_btn_Ag = new System.Windows.Forms.Button();
			this.m_btn_Ir = new System.Windows.Forms.Button();
			this.m_btn_Hg = new System.Windows.Forms.Button();
			this.m_btn_In = new System.Windows.Forms.Button();
			this.m_btn_Ga = new System.Windows.Forms.Button();
			this.m_btn_Cd = new System.Windows.Forms.Button();
			this.m_btn_Tl = new System.Windows.Forms.Button();
			this.m_btn_B = new System.Windows.Forms.Button();
			this.m_btn_Al = new System.Windows.Forms.Button();
			this.m_btn_Bi = new System.Windows.Forms.Button();
			this.m_btn_Pb = new System.Windows.Forms.Button();
			this.m_btn_Po = new System.Windows.Forms.Button();
			this.m_btn_At = new System.Windows.Forms.Button();
			this.m_btn_Rn = new System.Windows.Forms.Button();
			this.m_btn_Sn = new System.Windows.Forms.Button();
			this.m_btn_Ge = new System.Windows.Forms.Button();
			this.m_btn_Si = new System.Windows.Forms.Button();
			this.m_btn_C = new System.Windows.Forms.Button();
			this.m_btn_N = new System.Windows.Forms.Button();
			this.m_btn_P = new System.Windows.Forms.Button();
			this.m_btn_As = new System.Windows.Forms.Button();
			this.m_btn_Sb = new System.Windows.Forms.Button();
			this.m_btn_O = new System.Windows.Forms.Button();
			this.m_btn_S = new System.Windows.Forms.Button();
			this.m_btn_Se = new System.Windows.Forms.Button();
			this.m_btn_Te = new System.Windows.Forms.Button();
			this.m_btn_I = new System.Windows.Forms.Button();
			this.m_btn_Br = new System.Windows.Forms.Button();
			this.m_btn_Cl = new System.Windows.Forms.Button();
			this.m_btn_F = new System.Windows.Forms.Button();
			this.m_btn_Xe = new System.Windows.Forms.Button();
			this.m_btn_Kr = new System.Windows.Forms.Button();
			this.m_btn_Ar = new System.Windows.Forms.Button();
			this.m_btn_Ne = new System.Windows.Forms.Button();
			this.m_btn_Uub = new System.Windows.Forms.Button();
			this.m_btnClose = new System.Windows.Forms.Button();
			this.m_lblCurrentSel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_btn_He
			// 
			this.m_btn_He.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.m_btn_He.BackColor = System.Drawing.Color.LightSalmon;
			this.m_btn_He.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_He.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_He.Location = new System.Drawing.Point(496, 27);
			this.m_btn_He.Name = "m_btn_He";
			this.m_btn_He.Size = new System.Drawing.Size(30, 30);
			this.m_btn_He.TabIndex = 0;
			this.m_btn_He.Text = "He";
			this.m_btn_He.UseVisualStyleBackColor = false;
			this.m_btn_He.Click += new System.EventHandler(this.m_btn_He_Click);
			// 
			// m_btn_H
			// 
			this.m_btn_H.BackColor = System.Drawing.Color.LightSalmon;
			this.m_btn_H.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_H.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_H.Location = new System.Drawing.Point(3, 27);
			this.m_btn_H.Name = "m_btn_H";
			this.m_btn_H.Size = new System.Drawing.Size(30, 30);
			this.m_btn_H.TabIndex = 1;
			this.m_btn_H.Text = "H";
			this.m_btn_H.UseVisualStyleBackColor = false;
			this.m_btn_H.Click += new System.EventHandler(this.m_btn_H_Click);
			// 
			// m_btn_Li
			// 
			this.m_btn_Li.BackColor = System.Drawing.Color.White;
			this.m_btn_Li.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Li.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Li.Location = new System.Drawing.Point(3, 56);
			this.m_btn_Li.Name = "m_btn_Li";
			this.m_btn_Li.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Li.TabIndex = 2;
			this.m_btn_Li.Text = "Li";
			this.m_btn_Li.UseVisualStyleBackColor = false;
			this.m_btn_Li.Click += new System.EventHandler(this.m_btn_Li_Click);
			// 
			// m_btn_Na
			// 
			this.m_btn_Na.BackColor = System.Drawing.Color.White;
			this.m_btn_Na.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Na.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Na.Location = new System.Drawing.Point(3, 85);
			this.m_btn_Na.Name = "m_btn_Na";
			this.m_btn_Na.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Na.TabIndex = 3;
			this.m_btn_Na.Text = "Na";
			this.m_btn_Na.UseVisualStyleBackColor = false;
			this.m_btn_Na.Click += new System.EventHandler(this.m_btn_Na_Click);
			// 
			// m_btn_K
			// 
			this.m_btn_K.BackColor = System.Drawing.Color.White;
			this.m_btn_K.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_K.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_K.Location = new System.Drawing.Point(3, 114);
			this.m_btn_K.Name = "m_btn_K";
			this.m_btn_K.Size = new System.Drawing.Size(30, 30);
			this.m_btn_K.TabIndex = 4;
			this.m_btn_K.Text = "K";
			this.m_btn_K.UseVisualStyleBackColor = false;
			this.m_btn_K.Click += new System.EventHandler(this.m_btn_K_Click);
			// 
			// m_btn_Rb
			// 
			this.m_btn_Rb.BackColor = System.Drawing.Color.White;
			this.m_btn_Rb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Rb.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Rb.Location = new System.Drawing.Point(3, 143);
			this.m_btn_Rb.Name = "m_btn_Rb";
			this.m_btn_Rb.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Rb.TabIndex = 5;
			this.m_btn_Rb.Text = "Rb";
			this.m_btn_Rb.UseVisualStyleBackColor = false;
			this.m_btn_Rb.Click += new System.EventHandler(this.m_btn_Rb_Click);
			// 
			// m_btn_Cs
			// 
			this.m_btn_Cs.BackColor = System.Drawing.Color.SteelBlue;
			this.m_btn_Cs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Cs.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Cs.Location = new System.Drawing.Point(3, 172);
			this.m_btn_Cs.Name = "m_btn_Cs";
			this.m_btn_Cs.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Cs.TabIndex = 6;
			this.m_btn_Cs.Text = "Cs";
			this.m_btn_Cs.UseVisualStyleBackColor = false;
			this.m_btn_Cs.Click += new System.EventHandler(this.m_btn_Cs_Click);
			// 
			// m_btn_Fr
			// 
			this.m_btn_Fr.BackColor = System.Drawing.Color.SteelBlue;
			this.m_btn_Fr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Fr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Fr.Location = new System.Drawing.Point(3, 201);
			this.m_btn_Fr.Name = "m_btn_Fr";
			this.m_btn_Fr.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Fr.TabIndex = 7;
			this.m_btn_Fr.Text = "Fr";
			this.m_btn_Fr.UseVisualStyleBackColor = false;
			this.m_btn_Fr.Click += new System.EventHandler(this.m_btn_Fr_Click);
			// 
			// m_btn_Ra
			// 
			this.m_btn_Ra.BackColor = System.Drawing.Color.White;
			this.m_btn_Ra.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ra.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ra.Location = new System.Drawing.Point(32, 201);
			this.m_btn_Ra.Name = "m_btn_Ra";
			this.m_btn_Ra.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ra.TabIndex = 8;
			this.m_btn_Ra.Text = "Ra";
			this.m_btn_Ra.UseVisualStyleBackColor = false;
			this.m_btn_Ra.Click += new System.EventHandler(this.m_btn_Ra_Click);
			// 
			// m_btn_Ba
			// 
			this.m_btn_Ba.BackColor = System.Drawing.Color.White;
			this.m_btn_Ba.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ba.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ba.Location = new System.Drawing.Point(32, 172);
			this.m_btn_Ba.Name = "m_btn_Ba";
			this.m_btn_Ba.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ba.TabIndex = 9;
			this.m_btn_Ba.Text = "Ba";
			this.m_btn_Ba.UseVisualStyleBackColor = false;
			this.m_btn_Ba.Click += new System.EventHandler(this.m_btn_Ba_Click);
			// 
			// m_btn_Sr
			// 
			this.m_btn_Sr.BackColor = System.Drawing.Color.White;
			this.m_btn_Sr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Sr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Sr.Location = new System.Drawing.Point(32, 143);
			this.m_btn_Sr.Name = "m_btn_Sr";
			this.m_btn_Sr.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Sr.TabIndex = 10;
			this.m_btn_Sr.Text = "Sr";
			this.m_btn_Sr.UseVisualStyleBackColor = false;
			this.m_btn_Sr.Click += new System.EventHandler(this.m_btn_Sr_Click);
			// 
			// m_btn_Ca
			// 
			this.m_btn_Ca.BackColor = System.Drawing.Color.White;
			this.m_btn_Ca.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ca.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ca.Location = new System.Drawing.Point(32, 114);
			this.m_btn_Ca.Name = "m_btn_Ca";
			this.m_btn_Ca.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ca.TabIndex = 11;
			this.m_btn_Ca.Text = "Ca";
			this.m_btn_Ca.UseVisualStyleBackColor = false;
			this.m_btn_Ca.Click += new System.EventHandler(this.m_btn_Ca_Click);
			// 
			// m_btn_Mg
			// 
			this.m_btn_Mg.BackColor = System.Drawing.Color.White;
			this.m_btn_Mg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Mg.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Mg.Location = new System.Drawing.Point(32, 85);
			this.m_btn_Mg.Name = "m_btn_Mg";
			this.m_btn_Mg.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Mg.TabIndex = 12;
			this.m_btn_Mg.Text = "Mg";
			this.m_btn_Mg.UseVisualStyleBackColor = false;
			this.m_btn_Mg.Click += new System.EventHandler(this.m_btn_Mg_Click);
			// 
			// m_btn_Be
			// 
			this.m_btn_Be.BackColor = System.Drawing.Color.White;
			this.m_btn_Be.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Be.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Be.Location = new System.Drawing.Point(32, 56);
			this.m_btn_Be.Name = "m_btn_Be";
			this.m_btn_Be.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Be.TabIndex = 13;
			this.m_btn_Be.Text = "Be";
			this.m_btn_Be.UseVisualStyleBackColor = false;
			this.m_btn_Be.Click += new System.EventHandler(this.m_btn_Be_Click);
			// 
			// m_btn_Sc
			// 
			this.m_btn_Sc.BackColor = System.Drawing.Color.White;
			this.m_btn_Sc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Sc.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Sc.Location = new System.Drawing.Point(61, 114);
			this.m_btn_Sc.Name = "m_btn_Sc";
			this.m_btn_Sc.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Sc.TabIndex = 14;
			this.m_btn_Sc.Text = "Sc";
			this.m_btn_Sc.UseVisualStyleBackColor = false;
			this.m_btn_Sc.Click += new System.EventHandler(this.m_btn_Sc_Click);
			// 
			// m_btn_Y
			// 
			this.m_btn_Y.BackColor = System.Drawing.Color.White;
			this.m_btn_Y.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Y.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Y.Location = new System.Drawing.Point(61, 143);
			this.m_btn_Y.Name = "m_btn_Y";
			this.m_btn_Y.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Y.TabIndex = 15;
			this.m_btn_Y.Text = "Y";
			this.m_btn_Y.UseVisualStyleBackColor = false;
			this.m_btn_Y.Click += new System.EventHandler(this.m_btn_Y_Click);
			// 
			// m_btn_Ti
			// 
			this.m_btn_Ti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ti.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ti.Location = new System.Drawing.Point(90, 114);
			this.m_btn_Ti.Name = "m_btn_Ti";
			this.m_btn_Ti.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ti.TabIndex = 16;
			this.m_btn_Ti.Text = "Ti";
			this.m_btn_Ti.UseVisualStyleBackColor = true;
			this.m_btn_Ti.Click += new System.EventHandler(this.m_btn_Ti_Click);
			// 
			// m_btn_Zr
			// 
			this.m_btn_Zr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Zr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Zr.Location = new System.Drawing.Point(90, 143);
			this.m_btn_Zr.Name = "m_btn_Zr";
			this.m_btn_Zr.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Zr.TabIndex = 17;
			this.m_btn_Zr.Text = "Zr";
			this.m_btn_Zr.UseVisualStyleBackColor = true;
			this.m_btn_Zr.Click += new System.EventHandler(this.m_btn_Zr_Click);
			// 
			// m_btn_Hf
			// 
			this.m_btn_Hf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Hf.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Hf.Location = new System.Drawing.Point(90, 172);
			this.m_btn_Hf.Name = "m_btn_Hf";
			this.m_btn_Hf.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Hf.TabIndex = 18;
			this.m_btn_Hf.Text = "Hf";
			this.m_btn_Hf.UseVisualStyleBackColor = true;
			this.m_btn_Hf.Click += new System.EventHandler(this.m_btn_Hf_Click);
			// 
			// m_btn_Rf
			// 
			this.m_btn_Rf.BackColor = System.Drawing.Color.Khaki;
			this.m_btn_Rf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Rf.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Rf.Location = new System.Drawing.Point(90, 201);
			this.m_btn_Rf.Name = "m_btn_Rf";
			this.m_btn_Rf.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Rf.TabIndex = 19;
			this.m_btn_Rf.Text = "Rf";
			this.m_btn_Rf.UseVisualStyleBackColor = false;
			this.m_btn_Rf.Click += new System.EventHandler(this.m_btn_Rf_Click);
			// 
			// m_btn_V
			// 
			this.m_btn_V.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_V.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_V.Location = new System.Drawing.Point(119, 114);
			this.m_btn_V.Name = "m_btn_V";
			this.m_btn_V.Size = new System.Drawing.Size(30, 30);
			this.m_btn_V.TabIndex = 20;
			this.m_btn_V.Text = "V";
			this.m_btn_V.UseVisualStyleBackColor = true;
			this.m_btn_V.Click += new System.EventHandler(this.m_btn_V_Click);
			// 
			// m_btn_Nb
			// 
			this.m_btn_Nb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Nb.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Nb.Location = new System.Drawing.Point(119, 143);
			this.m_btn_Nb.Name = "m_btn_Nb";
			this.m_btn_Nb.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Nb.TabIndex = 21;
			this.m_btn_Nb.Text = "Nb";
			this.m_btn_Nb.UseVisualStyleBackColor = true;
			this.m_btn_Nb.Click += new System.EventHandler(this.m_btn_Nb_Click);
			// 
			// m_btn_Ta
			// 
			this.m_btn_Ta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ta.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ta.Location = new System.Drawing.Point(119, 172);
			this.m_btn_Ta.Name = "m_btn_Ta";
			this.m_btn_Ta.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ta.TabIndex = 22;
			this.m_btn_Ta.Text = "Ta";
			this.m_btn_Ta.UseVisualStyleBackColor = true;
			this.m_btn_Ta.Click += new System.EventHandler(this.m_btn_Ta_Click);
			// 
			// m_btn_Db
			// 
			this.m_btn_Db.BackColor = System.Drawing.Color.Khaki;
			this.m_btn_Db.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Db.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Db.Location = new System.Drawing.Point(119, 201);
			this.m_btn_Db.Name = "m_btn_Db";
			this.m_btn_Db.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Db.TabIndex = 23;
			this.m_btn_Db.Text = "Db";
			this.m_btn_Db.UseVisualStyleBackColor = false;
			this.m_btn_Db.Click += new System.EventHandler(this.m_btn_Db_Click);
			// 
			// m_btn_Cr
			// 
			this.m_btn_Cr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Cr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Cr.Location = new System.Drawing.Point(148, 114);
			this.m_btn_Cr.Name = "m_btn_Cr";
			this.m_btn_Cr.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Cr.TabIndex = 24;
			this.m_btn_Cr.Text = "Cr";
			this.m_btn_Cr.UseVisualStyleBackColor = true;
			this.m_btn_Cr.Click += new System.EventHandler(this.m_btn_Cr_Click);
			// 
			// m_btn_Mo
			// 
			this.m_btn_Mo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Mo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Mo.Location = new System.Drawing.Point(148, 143);
			this.m_btn_Mo.Name = "m_btn_Mo";
			this.m_btn_Mo.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Mo.TabIndex = 25;
			this.m_btn_Mo.Text = "Mo";
			this.m_btn_Mo.UseVisualStyleBackColor = true;
			this.m_btn_Mo.Click += new System.EventHandler(this.m_btn_Mo_Click);
			// 
			// m_btn_Sg
			// 
			this.m_btn_Sg.BackColor = System.Drawing.Color.Khaki;
			this.m_btn_Sg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Sg.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Sg.Location = new System.Drawing.Point(148, 201);
			this.m_btn_Sg.Name = "m_btn_Sg";
			this.m_btn_Sg.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Sg.TabIndex = 26;
			this.m_btn_Sg.Text = "Sg";
			this.m_btn_Sg.UseVisualStyleBackColor = false;
			this.m_btn_Sg.Click += new System.EventHandler(this.m_btn_Sg_Click);
			// 
			// m_btn_Mn
			// 
			this.m_btn_Mn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Mn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Mn.Location = new System.Drawing.Point(177, 114);
			this.m_btn_Mn.Name = "m_btn_Mn";
			this.m_btn_Mn.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Mn.TabIndex = 27;
			this.m_btn_Mn.Text = "Mn";
			this.m_btn_Mn.UseVisualStyleBackColor = true;
			this.m_btn_Mn.Click += new System.EventHandler(this.m_btn_Mn_Click);
			// 
			// m_btn_Tc
			// 
			this.m_btn_Tc.BackColor = System.Drawing.Color.Khaki;
			this.m_btn_Tc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Tc.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Tc.Location = new System.Drawing.Point(177, 143);
			this.m_btn_Tc.Name = "m_btn_Tc";
			this.m_btn_Tc.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Tc.TabIndex = 28;
			this.m_btn_Tc.Text = "Tc";
			this.m_btn_Tc.UseVisualStyleBackColor = false;
			this.m_btn_Tc.Click += new System.EventHandler(this.m_btn_Tc_Click);
			// 
			// m_btn_Re
			// 
			this.m_btn_Re.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Re.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Re.Location = new System.Drawing.Point(177, 172);
			this.m_btn_Re.Name = "m_btn_Re";
			this.m_btn_Re.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Re.TabIndex = 29;
			this.m_btn_Re.Text = "Re";
			this.m_btn_Re.UseVisualStyleBackColor = true;
			this.m_btn_Re.Click += new System.EventHandler(this.m_btn_Re_Click);
			// 
			// m_btn_W
			// 
			this.m_btn_W.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_W.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_W.Location = new System.Drawing.Point(148, 172);
			this.m_btn_W.Name = "m_btn_W";
			this.m_btn_W.Size = new System.Drawing.Size(30, 30);
			this.m_btn_W.TabIndex = 30;
			this.m_btn_W.Text = "W";
			this.m_btn_W.UseVisualStyleBackColor = true;
			this.m_btn_W.Click += new System.EventHandler(this.m_btn_W_Click);
			// 
			// m_btn_Bh
			// 
			this.m_btn_Bh.BackColor = System.Drawing.Color.Khaki;
			this.m_btn_Bh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Bh.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Bh.Location = new System.Drawing.Point(177, 201);
			this.m_btn_Bh.Name = "m_btn_Bh";
			this.m_btn_Bh.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Bh.TabIndex = 31;
			this.m_btn_Bh.Text = "Bh";
			this.m_btn_Bh.UseVisualStyleBackColor = false;
			this.m_btn_Bh.Click += new System.EventHandler(this.m_btn_Bh_Click);
			// 
			// m_btn_Fe
			// 
			this.m_btn_Fe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Fe.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Fe.Location = new System.Drawing.Point(206, 114);
			this.m_btn_Fe.Name = "m_btn_Fe";
			this.m_btn_Fe.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Fe.TabIndex = 32;
			this.m_btn_Fe.Text = "Fe";
			this.m_btn_Fe.UseVisualStyleBackColor = true;
			this.m_btn_Fe.Click += new System.EventHandler(this.m_btn_Fe_Click);
			// 
			// m_btn_Ru
			// 
			this.m_btn_Ru.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ru.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ru.Location = new System.Drawing.Point(206, 143);
			this.m_btn_Ru.Name = "m_btn_Ru";
			this.m_btn_Ru.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ru.TabIndex = 33;
			this.m_btn_Ru.Text = "Ru";
			this.m_btn_Ru.UseVisualStyleBackColor = true;
			this.m_btn_Ru.Click += new System.EventHandler(this.m_btn_Ru_Click);
			// 
			// m_btn_Os
			// 
			this.m_btn_Os.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Os.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Os.Location = new System.Drawing.Point(206, 172);
			this.m_btn_Os.Name = "m_btn_Os";
			this.m_btn_Os.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Os.TabIndex = 34;
			this.m_btn_Os.Text = "Os";
			this.m_btn_Os.UseVisualStyleBackColor = true;
			this.m_btn_Os.Click += new System.EventHandler(this.m_btn_Os_Click);
			// 
			// m_btn_Co
			// 
			this.m_btn_Co.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Co.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Co.Location = new System.Drawing.Point(235, 114);
			this.m_btn_Co.Name = "m_btn_Co";
			this.m_btn_Co.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Co.TabIndex = 35;
			this.m_btn_Co.Text = "Co";
			this.m_btn_Co.UseVisualStyleBackColor = true;
			this.m_btn_Co.Click += new System.EventHandler(this.m_btn_Co_Click);
			// 
			// m_btn_Hs
			// 
			this.m_btn_Hs.BackColor = System.Drawing.Color.Khaki;
			this.m_btn_Hs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Hs.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Hs.Location = new System.Drawing.Point(206, 201);
			this.m_btn_Hs.Name = "m_btn_Hs";
			this.m_btn_Hs.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Hs.TabIndex = 36;
			this.m_btn_Hs.Text = "Hs";
			this.m_btn_Hs.UseVisualStyleBackColor = false;
			this.m_btn_Hs.Click += new System.EventHandler(this.m_btn_Hs_Click);
			// 
			// m_btn_Cu
			// 
			this.m_btn_Cu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Cu.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Cu.Location = new System.Drawing.Point(293, 114);
			this.m_btn_Cu.Name = "m_btn_Cu";
			this.m_btn_Cu.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Cu.TabIndex = 37;
			this.m_btn_Cu.Text = "Cu";
			this.m_btn_Cu.UseVisualStyleBackColor = true;
			this.m_btn_Cu.Click += new System.EventHandler(this.m_btn_Cu_Click);
			// 
			// m_btn_Uun
			// 
			this.m_btn_Uun.BackColor = System.Drawing.Color.Khaki;
			this.m_btn_Uun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Uun.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Uun.Location = new System.Drawing.Point(264, 201);
			this.m_btn_Uun.Name = "m_btn_Uun";
			this.m_btn_Uun.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Uun.TabIndex = 38;
			this.m_btn_Uun.Text = "Uun";
			this.m_btn_Uun.UseVisualStyleBackColor = false;
			this.m_btn_Uun.Click += new System.EventHandler(this.m_btn_Uun_Click);
			// 
			// m_btn_Pt
			// 
			this.m_btn_Pt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Pt.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Pt.Location = new System.Drawing.Point(264, 172);
			this.m_btn_Pt.Name = "m_btn_Pt";
			this.m_btn_Pt.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Pt.TabIndex = 39;
			this.m_btn_Pt.Text = "Pt";
			this.m_btn_Pt.UseVisualStyleBackColor = true;
			this.m_btn_Pt.Click += new System.EventHandler(this.m_btn_Pt_Click);
			// 
			// m_btn_Pd
			// 
			this.m_btn_Pd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Pd.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Pd.Location = new System.Drawing.Point(264, 143);
			this.m_btn_Pd.Name = "m_btn_Pd";
			this.m_btn_Pd.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Pd.TabIndex = 40;
			this.m_btn_Pd.Text = "Pd";
			this.m_btn_Pd.UseVisualStyleBackColor = true;
			this.m_btn_Pd.Click += new System.EventHandler(this.m_btn_Pd_Click);
			// 
			// m_btn_Ni
			// 
			this.m_btn_Ni.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ni.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ni.Location = new System.Drawing.Point(264, 114);
			this.m_btn_Ni.Name = "m_btn_Ni";
			this.m_btn_Ni.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ni.TabIndex = 41;
			this.m_btn_Ni.Text = "Ni";
			this.m_btn_Ni.UseVisualStyleBackColor = true;
			this.m_btn_Ni.Click += new System.EventHandler(this.m_btn_Ni_Click);
			// 
			// m_btn_Mt
			// 
			this.m_btn_Mt.BackColor = System.Drawing.Color.Khaki;
			this.m_btn_Mt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Mt.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Mt.Location = new System.Drawing.Point(235, 201);
			this.m_btn_Mt.Name = "m_btn_Mt";
			this.m_btn_Mt.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Mt.TabIndex = 42;
			this.m_btn_Mt.Text = "Mt";
			this.m_btn_Mt.UseVisualStyleBackColor = false;
			this.m_btn_Mt.Click += new System.EventHandler(this.m_btn_Mt_Click);
			// 
			// m_btn_Rh
			// 
			this.m_btn_Rh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Rh.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Rh.Location = new System.Drawing.Point(235, 143);
			this.m_btn_Rh.Name = "m_btn_Rh";
			this.m_btn_Rh.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Rh.TabIndex = 43;
			this.m_btn_Rh.Text = "Rh";
			this.m_btn_Rh.UseVisualStyleBackColor = true;
			this.m_btn_Rh.Click += new System.EventHandler(this.m_btn_Rh_Click);
			// 
			// m_btn_Zn
			// 
			this.m_btn_Zn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Zn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Zn.Location = new System.Drawing.Point(322, 114);
			this.m_btn_Zn.Name = "m_btn_Zn";
			this.m_btn_Zn.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Zn.TabIndex = 44;
			this.m_btn_Zn.Text = "Zn";
			this.m_btn_Zn.UseVisualStyleBackColor = true;
			this.m_btn_Zn.Click += new System.EventHandler(this.m_btn_Zn_Click);
			// 
			// m_btn_Uuu
			// 
			this.m_btn_Uuu.BackColor = System.Drawing.Color.Khaki;
			this.m_btn_Uuu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Uuu.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Uuu.Location = new System.Drawing.Point(293, 201);
			this.m_btn_Uuu.Name = "m_btn_Uuu";
			this.m_btn_Uuu.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Uuu.TabIndex = 45;
			this.m_btn_Uuu.Text = "Uuu";
			this.m_btn_Uuu.UseVisualStyleBackColor = false;
			this.m_btn_Uuu.Click += new System.EventHandler(this.m_btn_Uuu_Click);
			// 
			// m_btn_Au
			// 
			this.m_btn_Au.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Au.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Au.Location = new System.Drawing.Point(293, 172);
			this.m_btn_Au.Name = "m_btn_Au";
			this.m_btn_Au.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Au.TabIndex = 46;
			this.m_btn_Au.Text = "Au";
			this.m_btn_Au.UseVisualStyleBackColor = true;
			this.m_btn_Au.Click += new System.EventHandler(this.m_btn_Au_Click);
			// 
			// m_btn_Ag
			// 
			this.m_btn_Ag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ag.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ag.Location = new System.Drawing.Point(293, 143);
			this.m_btn_Ag.Name = "m_btn_Ag";
			this.m_btn_Ag.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ag.TabIndex = 47;
			this.m_btn_Ag.Text = "Ag";
			this.m_btn_Ag.UseVisualStyleBackColor = true;
			this.m_btn_Ag.Click += new System.EventHandler(this.m_btn_Ag_Click);
			// 
			// m_btn_Ir
			// 
			this.m_btn_Ir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ir.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ir.Location = new System.Drawing.Point(235, 172);
			this.m_btn_Ir.Name = "m_btn_Ir";
			this.m_btn_Ir.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ir.TabIndex = 48;
			this.m_btn_Ir.Text = "Ir";
			this.m_btn_Ir.UseVisualStyleBackColor = true;
			this.m_btn_Ir.Click += new System.EventHandler(this.m_btn_Ir_Click);
			// 
			// m_btn_Hg
			// 
			this.m_btn_Hg.BackColor = System.Drawing.Color.SteelBlue;
			this.m_btn_Hg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Hg.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Hg.Location = new System.Drawing.Point(322, 172);
			this.m_btn_Hg.Name = "m_btn_Hg";
			this.m_btn_Hg.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Hg.TabIndex = 49;
			this.m_btn_Hg.Text = "Hg";
			this.m_btn_Hg.UseVisualStyleBackColor = false;
			this.m_btn_Hg.Click += new System.EventHandler(this.m_btn_Hg_Click);
			// 
			// m_btn_In
			// 
			this.m_btn_In.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_In.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_In.Location = new System.Drawing.Point(351, 143);
			this.m_btn_In.Name = "m_btn_In";
			this.m_btn_In.Size = new System.Drawing.Size(30, 30);
			this.m_btn_In.TabIndex = 50;
			this.m_btn_In.Text = "In";
			this.m_btn_In.UseVisualStyleBackColor = true;
			this.m_btn_In.Click += new System.EventHandler(this.m_btn_In_Click);
			// 
			// m_btn_Ga
			// 
			this.m_btn_Ga.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ga.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ga.Location = new System.Drawing.Point(351, 114);
			this.m_btn_Ga.Name = "m_btn_Ga";
			this.m_btn_Ga.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ga.TabIndex = 51;
			this.m_btn_Ga.Text = "Ga";
			this.m_btn_Ga.UseVisualStyleBackColor = true;
			this.m_btn_Ga.Click += new System.EventHandler(this.m_btn_Ga_Click);
			// 
			// m_btn_Cd
			// 
			this.m_btn_Cd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Cd.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Cd.Location = new System.Drawing.Point(322, 143);
			this.m_btn_Cd.Name = "m_btn_Cd";
			this.m_btn_Cd.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Cd.TabIndex = 52;
			this.m_btn_Cd.Text = "Cd";
			this.m_btn_Cd.UseVisualStyleBackColor = true;
			this.m_btn_Cd.Click += new System.EventHandler(this.m_btn_Cd_Click);
			// 
			// m_btn_Tl
			// 
			this.m_btn_Tl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Tl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Tl.Location = new System.Drawing.Point(351, 172);
			this.m_btn_Tl.Name = "m_btn_Tl";
			this.m_btn_Tl.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Tl.TabIndex = 53;
			this.m_btn_Tl.Text = "Tl";
			this.m_btn_Tl.UseVisualStyleBackColor = true;
			this.m_btn_Tl.Click += new System.EventHandler(this.m_btn_Tl_Click);
			// 
			// m_btn_B
			// 
			this.m_btn_B.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_B.Location = new System.Drawing.Point(351, 56);
			this.m_btn_B.Name = "m_btn_B";
			this.m_btn_B.Size = new System.Drawing.Size(30, 30);
			this.m_btn_B.TabIndex = 54;
			this.m_btn_B.Text = "B";
			this.m_btn_B.UseVisualStyleBackColor = true;
			this.m_btn_B.Click += new System.EventHandler(this.m_btn_B_Click);
			// 
			// m_btn_Al
			// 
			this.m_btn_Al.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Al.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Al.Location = new System.Drawing.Point(351, 85);
			this.m_btn_Al.Name = "m_btn_Al";
			this.m_btn_Al.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Al.TabIndex = 55;
			this.m_btn_Al.Text = "Al";
			this.m_btn_Al.UseVisualStyleBackColor = true;
			this.m_btn_Al.Click += new System.EventHandler(this.m_btn_Al_Click);
			// 
			// m_btn_Bi
			// 
			this.m_btn_Bi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Bi.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Bi.Location = new System.Drawing.Point(409, 172);
			this.m_btn_Bi.Name = "m_btn_Bi";
			this.m_btn_Bi.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Bi.TabIndex = 56;
			this.m_btn_Bi.Text = "Bi";
			this.m_btn_Bi.UseVisualStyleBackColor = true;
			this.m_btn_Bi.Click += new System.EventHandler(this.m_btn_Bi_Click);
			// 
			// m_btn_Pb
			// 
			this.m_btn_Pb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Pb.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Pb.Location = new System.Drawing.Point(380, 172);
			this.m_btn_Pb.Name = "m_btn_Pb";
			this.m_btn_Pb.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Pb.TabIndex = 57;
			this.m_btn_Pb.Text = "Pb";
			this.m_btn_Pb.UseVisualStyleBackColor = true;
			this.m_btn_Pb.Click += new System.EventHandler(this.m_btn_Pb_Click);
			// 
			// m_btn_Po
			// 
			this.m_btn_Po.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Po.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Po.Location = new System.Drawing.Point(438, 172);
			this.m_btn_Po.Name = "m_btn_Po";
			this.m_btn_Po.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Po.TabIndex = 58;
			this.m_btn_Po.Text = "Po";
			this.m_btn_Po.UseVisualStyleBackColor = true;
			this.m_btn_Po.Click += new System.EventHandler(this.m_btn_Po_Click);
			// 
			// m_btn_At
			// 
			this.m_btn_At.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_At.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_At.Location = new System.Drawing.Point(467, 172);
			this.m_btn_At.Name = "m_btn_At";
			this.m_btn_At.Size = new System.Drawing.Size(30, 30);
			this.m_btn_At.TabIndex = 59;
			this.m_btn_At.Text = "At";
			this.m_btn_At.UseVisualStyleBackColor = true;
			this.m_btn_At.Click += new System.EventHandler(this.m_btn_At_Click);
			// 
			// m_btn_Rn
			// 
			this.m_btn_Rn.BackColor = System.Drawing.Color.LightSalmon;
			this.m_btn_Rn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Rn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Rn.Location = new System.Drawing.Point(496, 172);
			this.m_btn_Rn.Name = "m_btn_Rn";
			this.m_btn_Rn.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Rn.TabIndex = 60;
			this.m_btn_Rn.Text = "Rn";
			this.m_btn_Rn.UseVisualStyleBackColor = false;
			this.m_btn_Rn.Click += new System.EventHandler(this.m_btn_Rn_Click);
			// 
			// m_btn_Sn
			// 
			this.m_btn_Sn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Sn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Sn.Location = new System.Drawing.Point(380, 143);
			this.m_btn_Sn.Name = "m_btn_Sn";
			this.m_btn_Sn.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Sn.TabIndex = 61;
			this.m_btn_Sn.Text = "Sn";
			this.m_btn_Sn.UseVisualStyleBackColor = true;
			this.m_btn_Sn.Click += new System.EventHandler(this.m_btn_Sn_Click);
			// 
			// m_btn_Ge
			// 
			this.m_btn_Ge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ge.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ge.Location = new System.Drawing.Point(380, 114);
			this.m_btn_Ge.Name = "m_btn_Ge";
			this.m_btn_Ge.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ge.TabIndex = 62;
			this.m_btn_Ge.Text = "Ge";
			this.m_btn_Ge.UseVisualStyleBackColor = true;
			this.m_btn_Ge.Click += new System.EventHandler(this.m_btn_Ge_Click);
			// 
			// m_btn_Si
			// 
			this.m_btn_Si.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Si.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Si.Location = new System.Drawing.Point(380, 85);
			this.m_btn_Si.Name = "m_btn_Si";
			this.m_btn_Si.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Si.TabIndex = 63;
			this.m_btn_Si.Text = "Si";
			this.m_btn_Si.UseVisualStyleBackColor = true;
			this.m_btn_Si.Click += new System.EventHandler(this.m_btn_Si_Click);
			// 
			// m_btn_C
			// 
			this.m_btn_C.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_C.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_C.Location = new System.Drawing.Point(380, 56);
			this.m_btn_C.Name = "m_btn_C";
			this.m_btn_C.Size = new System.Drawing.Size(30, 30);
			this.m_btn_C.TabIndex = 64;
			this.m_btn_C.Text = "C";
			this.m_btn_C.UseVisualStyleBackColor = true;
			this.m_btn_C.Click += new System.EventHandler(this.m_btn_C_Click);
			// 
			// m_btn_N
			// 
			this.m_btn_N.BackColor = System.Drawing.Color.LightSalmon;
			this.m_btn_N.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_N.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_N.Location = new System.Drawing.Point(409, 56);
			this.m_btn_N.Name = "m_btn_N";
			this.m_btn_N.Size = new System.Drawing.Size(30, 30);
			this.m_btn_N.TabIndex = 65;
			this.m_btn_N.Text = "N";
			this.m_btn_N.UseVisualStyleBackColor = false;
			this.m_btn_N.Click += new System.EventHandler(this.m_btn_N_Click);
			// 
			// m_btn_P
			// 
			this.m_btn_P.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_P.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_P.Location = new System.Drawing.Point(409, 85);
			this.m_btn_P.Name = "m_btn_P";
			this.m_btn_P.Size = new System.Drawing.Size(30, 30);
			this.m_btn_P.TabIndex = 66;
			this.m_btn_P.Text = "P";
			this.m_btn_P.UseVisualStyleBackColor = true;
			this.m_btn_P.Click += new System.EventHandler(this.m_btn_P_Click);
			// 
			// m_btn_As
			// 
			this.m_btn_As.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_As.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_As.Location = new System.Drawing.Point(409, 114);
			this.m_btn_As.Name = "m_btn_As";
			this.m_btn_As.Size = new System.Drawing.Size(30, 30);
			this.m_btn_As.TabIndex = 67;
			this.m_btn_As.Text = "As";
			this.m_btn_As.UseVisualStyleBackColor = true;
			this.m_btn_As.Click += new System.EventHandler(this.m_btn_As_Click);
			// 
			// m_btn_Sb
			// 
			this.m_btn_Sb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Sb.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Sb.Location = new System.Drawing.Point(409, 143);
			this.m_btn_Sb.Name = "m_btn_Sb";
			this.m_btn_Sb.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Sb.TabIndex = 68;
			this.m_btn_Sb.Text = "Sb";
			this.m_btn_Sb.UseVisualStyleBackColor = true;
			this.m_btn_Sb.Click += new System.EventHandler(this.m_btn_Sb_Click);
			// 
			// m_btn_O
			// 
			this.m_btn_O.BackColor = System.Drawing.Color.LightSalmon;
			this.m_btn_O.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_O.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_O.Location = new System.Drawing.Point(438, 56);
			this.m_btn_O.Name = "m_btn_O";
			this.m_btn_O.Size = new System.Drawing.Size(30, 30);
			this.m_btn_O.TabIndex = 69;
			this.m_btn_O.Text = "O";
			this.m_btn_O.UseVisualStyleBackColor = false;
			this.m_btn_O.Click += new System.EventHandler(this.m_btn_O_Click);
			// 
			// m_btn_S
			// 
			this.m_btn_S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_S.Location = new System.Drawing.Point(438, 85);
			this.m_btn_S.Name = "m_btn_S";
			this.m_btn_S.Size = new System.Drawing.Size(30, 30);
			this.m_btn_S.TabIndex = 70;
			this.m_btn_S.Text = "S";
			this.m_btn_S.UseVisualStyleBackColor = true;
			this.m_btn_S.Click += new System.EventHandler(this.m_btn_S_Click);
			// 
			// m_btn_Se
			// 
			this.m_btn_Se.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Se.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Se.Location = new System.Drawing.Point(438, 114);
			this.m_btn_Se.Name = "m_btn_Se";
			this.m_btn_Se.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Se.TabIndex = 71;
			this.m_btn_Se.Text = "Se";
			this.m_btn_Se.UseVisualStyleBackColor = true;
			this.m_btn_Se.Click += new System.EventHandler(this.m_btn_Se_Click);
			// 
			// m_btn_Te
			// 
			this.m_btn_Te.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Te.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Te.Location = new System.Drawing.Point(438, 143);
			this.m_btn_Te.Name = "m_btn_Te";
			this.m_btn_Te.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Te.TabIndex = 72;
			this.m_btn_Te.Text = "Te";
			this.m_btn_Te.UseVisualStyleBackColor = true;
			this.m_btn_Te.Click += new System.EventHandler(this.m_btn_Te_Click);
			// 
			// m_btn_I
			// 
			this.m_btn_I.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_I.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_I.Location = new System.Drawing.Point(467, 143);
			this.m_btn_I.Name = "m_btn_I";
			this.m_btn_I.Size = new System.Drawing.Size(30, 30);
			this.m_btn_I.TabIndex = 73;
			this.m_btn_I.Text = "I";
			this.m_btn_I.UseVisualStyleBackColor = true;
			this.m_btn_I.Click += new System.EventHandler(this.m_btn_I_Click);
			// 
			// m_btn_Br
			// 
			this.m_btn_Br.BackColor = System.Drawing.Color.SteelBlue;
			this.m_btn_Br.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Br.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Br.Location = new System.Drawing.Point(467, 114);
			this.m_btn_Br.Name = "m_btn_Br";
			this.m_btn_Br.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Br.TabIndex = 74;
			this.m_btn_Br.Text = "Br";
			this.m_btn_Br.UseVisualStyleBackColor = false;
			this.m_btn_Br.Click += new System.EventHandler(this.m_btn_Br_Click);
			// 
			// m_btn_Cl
			// 
			this.m_btn_Cl.BackColor = System.Drawing.Color.LightSalmon;
			this.m_btn_Cl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Cl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Cl.Location = new System.Drawing.Point(467, 85);
			this.m_btn_Cl.Name = "m_btn_Cl";
			this.m_btn_Cl.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Cl.TabIndex = 75;
			this.m_btn_Cl.Text = "Cl";
			this.m_btn_Cl.UseVisualStyleBackColor = false;
			this.m_btn_Cl.Click += new System.EventHandler(this.m_btn_Cl_Click);
			// 
			// m_btn_F
			// 
			this.m_btn_F.BackColor = System.Drawing.Color.LightSalmon;
			this.m_btn_F.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_F.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_F.Location = new System.Drawing.Point(467, 56);
			this.m_btn_F.Name = "m_btn_F";
			this.m_btn_F.Size = new System.Drawing.Size(30, 30);
			this.m_btn_F.TabIndex = 76;
			this.m_btn_F.Text = "F";
			this.m_btn_F.UseVisualStyleBackColor = false;
			this.m_btn_F.Click += new System.EventHandler(this.m_btn_F_Click);
			// 
			// m_btn_Xe
			// 
			this.m_btn_Xe.BackColor = System.Drawing.Color.LightSalmon;
			this.m_btn_Xe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Xe.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Xe.Location = new System.Drawing.Point(496, 143);
			this.m_btn_Xe.Name = "m_btn_Xe";
			this.m_btn_Xe.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Xe.TabIndex = 77;
			this.m_btn_Xe.Text = "Xe";
			this.m_btn_Xe.UseVisualStyleBackColor = false;
			this.m_btn_Xe.Click += new System.EventHandler(this.m_btn_Xe_Click);
			// 
			// m_btn_Kr
			// 
			this.m_btn_Kr.BackColor = System.Drawing.Color.LightSalmon;
			this.m_btn_Kr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Kr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Kr.Location = new System.Drawing.Point(496, 114);
			this.m_btn_Kr.Name = "m_btn_Kr";
			this.m_btn_Kr.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Kr.TabIndex = 78;
			this.m_btn_Kr.Text = "Kr";
			this.m_btn_Kr.UseVisualStyleBackColor = false;
			this.m_btn_Kr.Click += new System.EventHandler(this.m_btn_Kr_Click);
			// 
			// m_btn_Ar
			// 
			this.m_btn_Ar.BackColor = System.Drawing.Color.LightSalmon;
			this.m_btn_Ar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ar.Location = new System.Drawing.Point(496, 85);
			this.m_btn_Ar.Name = "m_btn_Ar";
			this.m_btn_Ar.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ar.TabIndex = 79;
			this.m_btn_Ar.Text = "Ar";
			this.m_btn_Ar.UseVisualStyleBackColor = false;
			this.m_btn_Ar.Click += new System.EventHandler(this.m_btn_Ar_Click);
			// 
			// m_btn_Ne
			// 
			this.m_btn_Ne.BackColor = System.Drawing.Color.LightSalmon;
			this.m_btn_Ne.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_btn_Ne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Ne.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Ne.Location = new System.Drawing.Point(496, 56);
			this.m_btn_Ne.Name = "m_btn_Ne";
			this.m_btn_Ne.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Ne.TabIndex = 80;
			this.m_btn_Ne.Text = "Ne";
			this.m_btn_Ne.UseVisualStyleBackColor = false;
			this.m_btn_Ne.Click += new System.EventHandler(this.m_btn_Ne_Click);
			// 
			// m_btn_Uub
			// 
			this.m_btn_Uub.BackColor = System.Drawing.Color.Khaki;
			this.m_btn_Uub.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btn_Uub.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btn_Uub.Location = new System.Drawing.Point(322, 201);
			this.m_btn_Uub.Name = "m_btn_Uub";
			this.m_btn_Uub.Size = new System.Drawing.Size(30, 30);
			this.m_btn_Uub.TabIndex = 81;
			this.m_btn_Uub.Text = "Uub";
			this.m_btn_Uub.UseVisualStyleBackColor = false;
			this.m_btn_Uub.Click += new System.EventHandler(this.m_btn_Uub_Click);
			// 
			// m_btnClose
			// 
			this.m_btnClose.FlatStyle = FlatStyle.Flat;
			this.m_btnClose.Image = XLabGUI.Properties.Resources.close_dialog;
			this.m_btnClose.Location = new System.Drawing.Point(509, 2);
			this.m_btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(15, 15);
			this.m_btnClose.TabIndex = 82;
			this.m_btnClose.UseVisualStyleBackColor = true;
			this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
			// 
			// m_lblCurrentSel
			// 
			this.m_lblCurrentSel.Location = new System.Drawing.Point(3, 0);
			this.m_lblCurrentSel.Name = "m_lblCurrentSel";
			this.m_lblCurrentSel.Size = new System.Drawing.Size(523, 21);
			this.m_lblCurrentSel.TabIndex = 85;
			this.m_lblCurrentSel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PeriodensystemDlg
			// 
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(530, 234);
			this.ControlBox = false;
			this.Controls.Add(this.m_btnClose);
			this.Controls.Add(this.m_btn_Uub);
			this.Controls.Add(this.m_btn_Ne);
			this.Controls.Add(this.m_btn_Ar);
			this.Controls.Add(this.m_btn_Kr);
			this.Controls.Add(this.m_btn_Xe);
			this.Controls.Add(this.m_btn_F);
			this.Controls.Add(this.m_btn_Cl);
			this.Controls.Add(this.m_btn_Br);
			this.Controls.Add(this.m_btn_I);
			this.Controls.Add(this.m_btn_Te);
			this.Controls.Add(this.m_btn_Se);
			this.Controls.Add(this.m_btn_S);
			this.Controls.Add(this.m_btn_O);
			this.Controls.Add(this.m_btn_Sb);
			this.Controls.Add(this.m_btn_As);
			this.Controls.Add(this.m_btn_P);
			this.Controls.Add(this.m_btn_N);
			this.Controls.Add(this.m_btn_C);
			this.Controls.Add(this.m_btn_Si);
			this.Controls.Add(this.m_btn_Ge);
			this.Controls.Add(this.m_btn_Sn);
			this.Controls.Add(this.m_btn_Rn);
			this.Controls.Add(this.m_btn_At);
			this.Controls.Add(this.m_btn_Po);
			this.Controls.Add(this.m_btn_Pb);
			this.Controls.Add(this.m_btn_Bi);
			this.Controls.Add(this.m_btn_Al);
			this.Controls.Add(this.m_btn_B);
			this.Controls.Add(this.m_btn_Tl);
			this.Controls.Add(this.m_btn_Cd);
			this.Controls.Add(this.m_btn_Ga);
			this.Controls.Add(this.m_btn_In);
			this.Controls.Add(this.m_btn_Hg);
			this.Controls.Add(this.m_btn_Ir);
			this.Controls.Add(this.m_btn_Ag);
			this.Controls.Add(this.m_btn_Au);
			this.Controls.Add(this.m_btn_Uuu);
			this.Controls.Add(this.m_btn_Zn);
			this.Controls.Add(this.m_btn_Rh);
			this.Controls.Add(this.m_btn_Mt);
			this.Controls.Add(this.m_btn_Ni);
			this.Controls.Add(this.m_btn_Pd);
			this.Controls.Add(this.m_btn_Pt);
			this.Controls.Add(this.m_btn_Uun);
			this.Controls.Add(this.m_btn_Cu);
			this.Controls.Add(this.m_btn_Hs);
			this.Controls.Add(this.m_btn_Co);
			this.Controls.Add(this.m_btn_Os);
			this.Controls.Add(this.m_btn_Ru);
			this.Controls.Add(this.m_btn_Fe);
			this.Controls.Add(this.m_btn_Bh);
			this.Controls.Add(this.m_btn_W);
			this.Controls.Add(this.m_btn_Re);
			this.Controls.Add(this.m_btn_Tc);
			this.Controls.Add(this.m_btn_Mn);
			this.Controls.Add(this.m_btn_Sg);
			this.Controls.Add(this.m_btn_Mo);
			this.Controls.Add(this.m_btn_Cr);
			this.Controls.Add(this.m_btn_Db);
			this.Controls.Add(this.m_btn_Ta);
			this.Controls.Add(this.m_btn_Nb);
			this.Controls.Add(this.m_btn_V);
			this.Controls.Add(this.m_btn_Rf);
			this.Controls.Add(this.m_btn_Hf);
			this.Controls.Add(this.m_btn_Zr);
			this.Controls.Add(this.m_btn_Ti);
			this.Controls.Add(this.m_btn_Y);
			this.Controls.Add(this.m_btn_Sc);
			this.Controls.Add(this.m_btn_Be);
			this.Controls.Add(this.m_btn_Mg);
			this.Controls.Add(this.m_btn_Ca);
			this.Controls.Add(this.m_btn_Sr);
			this.Controls.Add(this.m_btn_Ba);
			this.Controls.Add(this.m_btn_Ra);
			this.Controls.Add(this.m_btn_Fr);
			this.Controls.Add(this.m_btn_Cs);
			this.Controls.Add(this.m_btn_Rb);
			this.Controls.Add(this.m_btn_K);
			this.Controls.Add(this.m_btn_Na);
			this.Controls.Add(this.m_btn_Li);
			this.Controls.Add(this.m_btn_He);
			this.Controls.Add(this.m_btn_H);
			this.Controls.Add(this.m_lblCurrentSel);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.DoubleBuffered = true;
			this.Name = "PeriodensystemDlg";
			this.ResumeLayout(false);
		}
		#endregion
	}//end class
}//end namespace
