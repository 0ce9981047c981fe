using System;
using System.Windows.Forms;

namespace ProSeriesInstaller
{
   partial class ProductSelectionPageBasic
   {
      System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.wpali = new System.Windows.Forms.CheckBox();
         this.wpari = new System.Windows.Forms.CheckBox();
         this.wpazi = new System.Windows.Forms.CheckBox();
         this.wpcai = new System.Windows.Forms.CheckBox();
         this.wpcoi = new System.Windows.Forms.CheckBox();
         this.wpcti = new System.Windows.Forms.CheckBox();
         this.wpdci = new System.Windows.Forms.CheckBox();
         this.wpdei = new System.Windows.Forms.CheckBox();
         this.wpfli = new System.Windows.Forms.CheckBox();
         this.wpgai = new System.Windows.Forms.CheckBox();
         this.wphii = new System.Windows.Forms.CheckBox();
         this.wpiai = new System.Windows.Forms.CheckBox();
         this.wpidi = new System.Windows.Forms.CheckBox();
         this.wpili = new System.Windows.Forms.CheckBox();
         this.wpini = new System.Windows.Forms.CheckBox();
         this.wpksi = new System.Windows.Forms.CheckBox();
         this.wpkyi = new System.Windows.Forms.CheckBox();
         this.wplai = new System.Windows.Forms.CheckBox();
         this.wpmai = new System.Windows.Forms.CheckBox();
         this.wpmdi = new System.Windows.Forms.CheckBox();
         this.wpmei = new System.Windows.Forms.CheckBox();
         this.wpmii = new System.Windows.Forms.CheckBox();
         this.wpmio = new System.Windows.Forms.CheckBox();
         this.wpmni = new System.Windows.Forms.CheckBox();
         this.wpmno = new System.Windows.Forms.CheckBox();
         this.wpmoi = new System.Windows.Forms.CheckBox();
         this.wpmsi = new System.Windows.Forms.CheckBox();
         this.wpmti = new System.Windows.Forms.CheckBox();
         this.wpnci = new System.Windows.Forms.CheckBox();
         this.wpndi = new System.Windows.Forms.CheckBox();
         this.wpnei = new System.Windows.Forms.CheckBox();
         this.wpnhi = new System.Windows.Forms.CheckBox();
         this.wpnji = new System.Windows.Forms.CheckBox();
         this.wpnmi = new System.Windows.Forms.CheckBox();
         this.wpnyi = new System.Windows.Forms.CheckBox();
         this.wpohi = new System.Windows.Forms.CheckBox();
         this.wpoki = new System.Windows.Forms.CheckBox();
         this.wpori = new System.Windows.Forms.CheckBox();
         this.wppai = new System.Windows.Forms.CheckBox();
         this.wprii = new System.Windows.Forms.CheckBox();
         this.wpsci = new System.Windows.Forms.CheckBox();
         this.wputi = new System.Windows.Forms.CheckBox();
         this.wpvai = new System.Windows.Forms.CheckBox();
         this.wpvti = new System.Windows.Forms.CheckBox();
         this.wpwii = new System.Windows.Forms.CheckBox();
         this.wpwvi = new System.Windows.Forms.CheckBox();
         this.wpyci = new System.Windows.Forms.CheckBox();
         this.wpwai = new System.Windows.Forms.CheckBox();
         this.proSeriesLabel1 = new Wizard.Controls.ProSeriesLabel();
         this.SuspendLayout();
         // 
         // wpali
         // 
         this.wpali.AutoSize = true;
         this.wpali.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpali.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpali.Location = new System.Drawing.Point(130, 156);
         this.wpali.Name = "wpali";
         this.wpali.Size = new System.Drawing.Size(70, 19);
         this.wpali.TabIndex = 1;
         this.wpali.Text = "Alabama";
         this.wpali.UseVisualStyleBackColor = true;
         // 
         // wpari
         // 
         this.wpari.AutoSize = true;
         this.wpari.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpari.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpari.Location = new System.Drawing.Point(130, 196);
         this.wpari.Name = "wpari";
         this.wpari.Size = new System.Drawing.Size(70, 19);
         this.wpari.TabIndex = 3;
         this.wpari.Text = "Arkansas";
         this.wpari.UseVisualStyleBackColor = true;
         // 
         // wpazi
         // 
         this.wpazi.AutoSize = true;
         this.wpazi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpazi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpazi.Location = new System.Drawing.Point(130, 176);
         this.wpazi.Name = "wpazi";
         this.wpazi.Size = new System.Drawing.Size(63, 19);
         this.wpazi.TabIndex = 2;
         this.wpazi.Text = "Arizona";
         this.wpazi.UseVisualStyleBackColor = true;
         // 
         // wpcai
         // 
         this.wpcai.AutoSize = true;
         this.wpcai.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpcai.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpcai.Location = new System.Drawing.Point(130, 216);
         this.wpcai.Name = "wpcai";
         this.wpcai.Size = new System.Drawing.Size(74, 19);
         this.wpcai.TabIndex = 4;
         this.wpcai.Text = "California";
         this.wpcai.UseVisualStyleBackColor = true;
         // 
         // wpcoi
         // 
         this.wpcoi.AutoSize = true;
         this.wpcoi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpcoi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpcoi.Location = new System.Drawing.Point(130, 236);
         this.wpcoi.Name = "wpcoi";
         this.wpcoi.Size = new System.Drawing.Size(72, 19);
         this.wpcoi.TabIndex = 5;
         this.wpcoi.Text = "Colorado";
         this.wpcoi.UseVisualStyleBackColor = true;
         // 
         // wpcti
         // 
         this.wpcti.AutoSize = true;
         this.wpcti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpcti.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpcti.Location = new System.Drawing.Point(130, 256);
         this.wpcti.Name = "wpcti";
         this.wpcti.Size = new System.Drawing.Size(88, 19);
         this.wpcti.TabIndex = 6;
         this.wpcti.Text = "Connecticut";
         this.wpcti.UseVisualStyleBackColor = true;
         // 
         // wpdci
         // 
         this.wpdci.AutoSize = true;
         this.wpdci.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpdci.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpdci.Location = new System.Drawing.Point(130, 296);
         this.wpdci.Name = "wpdci";
         this.wpdci.Size = new System.Drawing.Size(129, 19);
         this.wpdci.TabIndex = 8;
         this.wpdci.Text = "District of Columbia";
         this.wpdci.UseVisualStyleBackColor = true;
         // 
         // wpdei
         // 
         this.wpdei.AutoSize = true;
         this.wpdei.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpdei.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpdei.Location = new System.Drawing.Point(130, 276);
         this.wpdei.Name = "wpdei";
         this.wpdei.Size = new System.Drawing.Size(71, 19);
         this.wpdei.TabIndex = 7;
         this.wpdei.Text = "Delaware";
         this.wpdei.UseVisualStyleBackColor = true;
         // 
         // wpfli
         // 
         this.wpfli.AutoSize = true;
         this.wpfli.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpfli.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpfli.Location = new System.Drawing.Point(130, 316);
         this.wpfli.Name = "wpfli";
         this.wpfli.Size = new System.Drawing.Size(59, 19);
         this.wpfli.TabIndex = 9;
         this.wpfli.Text = "Florida";
         this.wpfli.UseVisualStyleBackColor = true;
         // 
         // wpgai
         // 
         this.wpgai.AutoSize = true;
         this.wpgai.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpgai.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpgai.Location = new System.Drawing.Point(130, 336);
         this.wpgai.Name = "wpgai";
         this.wpgai.Size = new System.Drawing.Size(64, 19);
         this.wpgai.TabIndex = 10;
         this.wpgai.Text = "Georgia";
         this.wpgai.UseVisualStyleBackColor = true;
         // 
         // wphii
         // 
         this.wphii.AutoSize = true;
         this.wphii.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wphii.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wphii.Location = new System.Drawing.Point(130, 356);
         this.wphii.Name = "wphii";
         this.wphii.Size = new System.Drawing.Size(59, 19);
         this.wphii.TabIndex = 11;
         this.wphii.Text = "Hawaii";
         this.wphii.UseVisualStyleBackColor = true;
         // 
         // wpiai
         // 
         this.wpiai.AutoSize = true;
         this.wpiai.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpiai.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpiai.Location = new System.Drawing.Point(130, 436);
         this.wpiai.Name = "wpiai";
         this.wpiai.Size = new System.Drawing.Size(48, 19);
         this.wpiai.TabIndex = 15;
         this.wpiai.Text = "Iowa";
         this.wpiai.UseVisualStyleBackColor = true;
         // 
         // wpidi
         // 
         this.wpidi.AutoSize = true;
         this.wpidi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpidi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpidi.Location = new System.Drawing.Point(130, 376);
         this.wpidi.Name = "wpidi";
         this.wpidi.Size = new System.Drawing.Size(53, 19);
         this.wpidi.TabIndex = 12;
         this.wpidi.Text = "Idaho";
         this.wpidi.UseVisualStyleBackColor = true;
         // 
         // wpili
         // 
         this.wpili.AutoSize = true;
         this.wpili.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpili.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpili.Location = new System.Drawing.Point(130, 396);
         this.wpili.Name = "wpili";
         this.wpili.Size = new System.Drawing.Size(57, 19);
         this.wpili.TabIndex = 13;
         this.wpili.Text = "Illinois";
         this.wpili.UseVisualStyleBackColor = true;
         // 
         // wpini
         // 
         this.wpini.AutoSize = true;
         this.wpini.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpini.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpini.Location = new System.Drawing.Point(130, 416);
         this.wpini.Name = "wpini";
         this.wpini.Size = new System.Drawing.Size(62, 19);
         this.wpini.TabIndex = 14;
         this.wpini.Text = "Indiana";
         this.wpini.UseVisualStyleBackColor = true;
         // 
         // wpksi
         // 
         this.wpksi.AutoSize = true;
         this.wpksi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpksi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpksi.Location = new System.Drawing.Point(130, 456);
         this.wpksi.Name = "wpksi";
         this.wpksi.Size = new System.Drawing.Size(59, 19);
         this.wpksi.TabIndex = 16;
         this.wpksi.Text = "Kansas";
         this.wpksi.UseVisualStyleBackColor = true;
         // 
         // wpkyi
         // 
         this.wpkyi.AutoSize = true;
         this.wpkyi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpkyi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpkyi.Location = new System.Drawing.Point(344, 156);
         this.wpkyi.Name = "wpkyi";
         this.wpkyi.Size = new System.Drawing.Size(72, 19);
         this.wpkyi.TabIndex = 17;
         this.wpkyi.Text = "Kentucky";
         this.wpkyi.UseVisualStyleBackColor = true;
         // 
         // wplai
         // 
         this.wplai.AutoSize = true;
         this.wplai.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wplai.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wplai.Location = new System.Drawing.Point(344, 176);
         this.wplai.Name = "wplai";
         this.wplai.Size = new System.Drawing.Size(73, 19);
         this.wplai.TabIndex = 18;
         this.wplai.Text = "Louisiana";
         this.wplai.UseVisualStyleBackColor = true;
         // 
         // wpmai
         // 
         this.wpmai.AutoSize = true;
         this.wpmai.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpmai.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpmai.Location = new System.Drawing.Point(344, 236);
         this.wpmai.Name = "wpmai";
         this.wpmai.Size = new System.Drawing.Size(100, 19);
         this.wpmai.TabIndex = 21;
         this.wpmai.Text = "Massachusetts";
         this.wpmai.UseVisualStyleBackColor = true;
         // 
         // wpmdi
         // 
         this.wpmdi.AutoSize = true;
         this.wpmdi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpmdi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpmdi.Location = new System.Drawing.Point(344, 216);
         this.wpmdi.Name = "wpmdi";
         this.wpmdi.Size = new System.Drawing.Size(73, 19);
         this.wpmdi.TabIndex = 20;
         this.wpmdi.Text = "Maryland";
         this.wpmdi.UseVisualStyleBackColor = true;
         // 
         // wpmei
         // 
         this.wpmei.AutoSize = true;
         this.wpmei.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpmei.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpmei.Location = new System.Drawing.Point(344, 196);
         this.wpmei.Name = "wpmei";
         this.wpmei.Size = new System.Drawing.Size(56, 19);
         this.wpmei.TabIndex = 19;
         this.wpmei.Text = "Maine";
         this.wpmei.UseVisualStyleBackColor = true;
         // 
         // wpmii
         // 
         this.wpmii.AutoSize = true;
         this.wpmii.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpmii.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpmii.Location = new System.Drawing.Point(344, 256);
         this.wpmii.Name = "wpmii";
         this.wpmii.Size = new System.Drawing.Size(73, 19);
         this.wpmii.TabIndex = 22;
         this.wpmii.Text = "Michigan";
         this.wpmii.UseVisualStyleBackColor = true;
         // 
         // wpmio
         // 
         this.wpmio.AutoSize = true;
         this.wpmio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpmio.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpmio.Location = new System.Drawing.Point(344, 276);
         this.wpmio.Name = "wpmio";
         this.wpmio.Size = new System.Drawing.Size(142, 19);
         this.wpmio.TabIndex = 23;
         this.wpmio.Text = "Michigan Business Tax";
         this.wpmio.UseVisualStyleBackColor = true;
         // 
         // wpmni
         // 
         this.wpmni.AutoSize = true;
         this.wpmni.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpmni.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpmni.Location = new System.Drawing.Point(344, 296);
         this.wpmni.Name = "wpmni";
         this.wpmni.Size = new System.Drawing.Size(79, 19);
         this.wpmni.TabIndex = 24;
         this.wpmni.Text = "Minnesota";
         this.wpmni.UseVisualStyleBackColor = true;
         this.wpmni.CheckedChanged += new System.EventHandler(this.wpmni_CheckedChanged);
         // 
         // wpmno
         // 
         this.wpmno.AutoSize = true;
         this.wpmno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpmno.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpmno.Location = new System.Drawing.Point(344, 316);
         this.wpmno.Name = "wpmno";
         this.wpmno.Size = new System.Drawing.Size(148, 19);
         this.wpmno.TabIndex = 25;
         this.wpmno.Text = "Minnesota Property Tax";
         this.wpmno.UseVisualStyleBackColor = true;
         this.wpmno.CheckedChanged += new System.EventHandler(this.wpmno_CheckedChanged);
         // 
         // wpmoi
         // 
         this.wpmoi.AutoSize = true;
         this.wpmoi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpmoi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpmoi.Location = new System.Drawing.Point(344, 356);
         this.wpmoi.Name = "wpmoi";
         this.wpmoi.Size = new System.Drawing.Size(68, 19);
         this.wpmoi.TabIndex = 27;
         this.wpmoi.Text = "Missouri";
         this.wpmoi.UseVisualStyleBackColor = true;
         // 
         // wpmsi
         // 
         this.wpmsi.AutoSize = true;
         this.wpmsi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpmsi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpmsi.Location = new System.Drawing.Point(344, 336);
         this.wpmsi.Name = "wpmsi";
         this.wpmsi.Size = new System.Drawing.Size(80, 19);
         this.wpmsi.TabIndex = 26;
         this.wpmsi.Text = "Mississippi";
         this.wpmsi.UseVisualStyleBackColor = true;
         // 
         // wpmti
         // 
         this.wpmti.AutoSize = true;
         this.wpmti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpmti.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpmti.Location = new System.Drawing.Point(344, 376);
         this.wpmti.Name = "wpmti";
         this.wpmti.Size = new System.Drawing.Size(71, 19);
         this.wpmti.TabIndex = 28;
         this.wpmti.Text = "Montana";
         this.wpmti.UseVisualStyleBackColor = true;
         // 
         // wpnci
         // 
         this.wpnci.AutoSize = true;
         this.wpnci.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpnci.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpnci.Location = new System.Drawing.Point(562, 196);
         this.wpnci.Name = "wpnci";
         this.wpnci.Size = new System.Drawing.Size(101, 19);
         this.wpnci.TabIndex = 35;
         this.wpnci.Text = "North Carolina";
         this.wpnci.UseVisualStyleBackColor = true;
         // 
         // wpndi
         // 
         this.wpndi.AutoSize = true;
         this.wpndi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpndi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpndi.Location = new System.Drawing.Point(562, 216);
         this.wpndi.Name = "wpndi";
         this.wpndi.Size = new System.Drawing.Size(94, 19);
         this.wpndi.TabIndex = 36;
         this.wpndi.Text = "North Dakota";
         this.wpndi.UseVisualStyleBackColor = true;
         // 
         // wpnei
         // 
         this.wpnei.AutoSize = true;
         this.wpnei.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpnei.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpnei.Location = new System.Drawing.Point(344, 396);
         this.wpnei.Name = "wpnei";
         this.wpnei.Size = new System.Drawing.Size(72, 19);
         this.wpnei.TabIndex = 29;
         this.wpnei.Text = "Nebraska";
         this.wpnei.UseVisualStyleBackColor = true;
         // 
         // wpnhi
         // 
         this.wpnhi.AutoSize = true;
         this.wpnhi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpnhi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpnhi.Location = new System.Drawing.Point(344, 416);
         this.wpnhi.Name = "wpnhi";
         this.wpnhi.Size = new System.Drawing.Size(108, 19);
         this.wpnhi.TabIndex = 30;
         this.wpnhi.Text = "New Hampshire";
         this.wpnhi.UseVisualStyleBackColor = true;
         // 
         // wpnji
         // 
         this.wpnji.AutoSize = true;
         this.wpnji.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpnji.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpnji.Location = new System.Drawing.Point(344, 436);
         this.wpnji.Name = "wpnji";
         this.wpnji.Size = new System.Drawing.Size(81, 19);
         this.wpnji.TabIndex = 31;
         this.wpnji.Text = "New Jersey";
         this.wpnji.UseVisualStyleBackColor = true;
         // 
         // wpnmi
         // 
         this.wpnmi.AutoSize = true;
         this.wpnmi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpnmi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpnmi.Location = new System.Drawing.Point(344, 456);
         this.wpnmi.Name = "wpnmi";
         this.wpnmi.Size = new System.Drawing.Size(88, 19);
         this.wpnmi.TabIndex = 32;
         this.wpnmi.Text = "New Mexico";
         this.wpnmi.UseVisualStyleBackColor = true;
         // 
         // wpnyi
         // 
         this.wpnyi.AutoSize = true;
         this.wpnyi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpnyi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpnyi.Location = new System.Drawing.Point(562, 156);
         this.wpnyi.Name = "wpnyi";
         this.wpnyi.Size = new System.Drawing.Size(74, 19);
         this.wpnyi.TabIndex = 33;
         this.wpnyi.Text = "New York";
         this.wpnyi.UseVisualStyleBackColor = true;
         this.wpnyi.CheckedChanged += new System.EventHandler(this.wpnyi_CheckedChanged);
         // 
         // wpohi
         // 
         this.wpohi.AutoSize = true;
         this.wpohi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpohi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpohi.Location = new System.Drawing.Point(562, 236);
         this.wpohi.Name = "wpohi";
         this.wpohi.Size = new System.Drawing.Size(49, 19);
         this.wpohi.TabIndex = 37;
         this.wpohi.Text = "Ohio";
         this.wpohi.UseVisualStyleBackColor = true;
         // 
         // wpoki
         // 
         this.wpoki.AutoSize = true;
         this.wpoki.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpoki.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpoki.Location = new System.Drawing.Point(562, 256);
         this.wpoki.Name = "wpoki";
         this.wpoki.Size = new System.Drawing.Size(78, 19);
         this.wpoki.TabIndex = 38;
         this.wpoki.Text = "Oklahoma";
         this.wpoki.UseVisualStyleBackColor = true;
         // 
         // wpori
         // 
         this.wpori.AutoSize = true;
         this.wpori.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpori.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpori.Location = new System.Drawing.Point(562, 276);
         this.wpori.Name = "wpori";
         this.wpori.Size = new System.Drawing.Size(63, 19);
         this.wpori.TabIndex = 39;
         this.wpori.Text = "Oregon";
         this.wpori.UseVisualStyleBackColor = true;
         // 
         // wppai
         // 
         this.wppai.AutoSize = true;
         this.wppai.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wppai.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wppai.Location = new System.Drawing.Point(562, 296);
         this.wppai.Name = "wppai";
         this.wppai.Size = new System.Drawing.Size(92, 19);
         this.wppai.TabIndex = 40;
         this.wppai.Text = "Pennsylvania";
         this.wppai.UseVisualStyleBackColor = true;
         // 
         // wprii
         // 
         this.wprii.AutoSize = true;
         this.wprii.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wprii.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wprii.Location = new System.Drawing.Point(562, 316);
         this.wprii.Name = "wprii";
         this.wprii.Size = new System.Drawing.Size(91, 19);
         this.wprii.TabIndex = 41;
         this.wprii.Text = "Rhode Island";
         this.wprii.UseVisualStyleBackColor = true;
         // 
         // wpsci
         // 
         this.wpsci.AutoSize = true;
         this.wpsci.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpsci.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpsci.Location = new System.Drawing.Point(562, 336);
         this.wpsci.Name = "wpsci";
         this.wpsci.Size = new System.Drawing.Size(101, 19);
         this.wpsci.TabIndex = 42;
         this.wpsci.Text = "South Carolina";
         this.wpsci.UseVisualStyleBackColor = true;
         // 
         // wputi
         // 
         this.wputi.AutoSize = true;
         this.wputi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wputi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wputi.Location = new System.Drawing.Point(562, 356);
         this.wputi.Name = "wputi";
         this.wputi.Size = new System.Drawing.Size(48, 19);
         this.wputi.TabIndex = 44;
         this.wputi.Text = "Utah";
         this.wputi.UseVisualStyleBackColor = true;
         // 
         // wpvai
         // 
         this.wpvai.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpvai.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpvai.Location = new System.Drawing.Point(562, 396);
         this.wpvai.Name = "wpvai";
         this.wpvai.Size = new System.Drawing.Size(88, 17);
         this.wpvai.TabIndex = 46;
         this.wpvai.Text = "Virginia";
         // 
         // wpvti
         // 
         this.wpvti.AutoSize = true;
         this.wpvti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpvti.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpvti.Location = new System.Drawing.Point(562, 376);
         this.wpvti.Name = "wpvti";
         this.wpvti.Size = new System.Drawing.Size(69, 19);
         this.wpvti.TabIndex = 45;
         this.wpvti.Text = "Vermont";
         this.wpvti.UseVisualStyleBackColor = true;
         // 
         // wpwai
         // 
         this.wpwai.AutoSize = true;
         this.wpwai.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpwai.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpwai.Location = new System.Drawing.Point(562, 416);
         this.wpwai.Margin = new System.Windows.Forms.Padding(4);
         this.wpwai.Name = "wpwai";
         this.wpwai.Size = new System.Drawing.Size(92, 19);
         this.wpwai.TabIndex = 47;
         this.wpwai.Text = "Washington";
         this.wpwai.UseVisualStyleBackColor = true;
         // 
         // wpwii
         // 
         this.wpwii.AutoSize = true;
         this.wpwii.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpwii.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpwii.Location = new System.Drawing.Point(562, 436);
         this.wpwii.Name = "wpwii";
         this.wpwii.Size = new System.Drawing.Size(77, 19);
         this.wpwii.TabIndex = 48;
         this.wpwii.Text = "Wisconsin";
         this.wpwii.UseVisualStyleBackColor = true;
         // 
         // wpwvi
         // 
         this.wpwvi.AutoSize = true;
         this.wpwvi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpwvi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpwvi.Location = new System.Drawing.Point(562, 456);
         this.wpwvi.Name = "wpwvi";
         this.wpwvi.Size = new System.Drawing.Size(92, 19);
         this.wpwvi.TabIndex = 49;
         this.wpwvi.Text = "West Virginia";
         this.wpwvi.UseVisualStyleBackColor = true;
         // 
         // wpyci
         // 
         this.wpyci.AutoSize = true;
         this.wpyci.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.wpyci.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.wpyci.Location = new System.Drawing.Point(562, 176);
         this.wpyci.Name = "wpyci";
         this.wpyci.Size = new System.Drawing.Size(98, 19);
         this.wpyci.TabIndex = 34;
         this.wpyci.Text = "New York City";
         this.wpyci.UseVisualStyleBackColor = true;
         this.wpyci.CheckedChanged += new System.EventHandler(this.wpyci_CheckedChanged);
         // 
         // proSeriesLabel1
         // 
         this.proSeriesLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.proSeriesLabel1.Location = new System.Drawing.Point(37, 71);
         this.proSeriesLabel1.Name = "proSeriesLabel1";
         this.proSeriesLabel1.Size = new System.Drawing.Size(665, 46);
         this.proSeriesLabel1.TabIndex = 50;
         this.proSeriesLabel1.Text = "Note that some products might not be available at this time, but will be download" +
    "ed automatically with your in-product updates when they become available.";
         // 
         // ProductSelectionPageBasic
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.AutoScroll = true;
         this.Controls.Add(this.proSeriesLabel1);
         this.Controls.Add(this.wpyci);
         this.Controls.Add(this.wpwvi);
         this.Controls.Add(this.wpwii);
         this.Controls.Add(this.wpvti);
         this.Controls.Add(this.wpvai);
         this.Controls.Add(this.wputi);
         this.Controls.Add(this.wpsci);
         this.Controls.Add(this.wprii);
         this.Controls.Add(this.wppai);
         this.Controls.Add(this.wpori);
         this.Controls.Add(this.wpoki);
         this.Controls.Add(this.wpohi);
         this.Controls.Add(this.wpnyi);
         this.Controls.Add(this.wpnmi);
         this.Controls.Add(this.wpnji);
         this.Controls.Add(this.wpnhi);
         this.Controls.Add(this.wpnei);
         this.Controls.Add(this.wpndi);
         this.Controls.Add(this.wpnci);
         this.Controls.Add(this.wpmti);
         this.Controls.Add(this.wpmsi);
         this.Controls.Add(this.wpmoi);
         this.Controls.Add(this.wpmno);
         this.Controls.Add(this.wpmni);
         this.Controls.Add(this.wpmio);
         this.Controls.Add(this.wpmii);
         this.Controls.Add(this.wpmei);
         this.Controls.Add(this.wpmdi);
         this.Controls.Add(this.wpmai);
         this.Controls.Add(this.wplai);
         this.Controls.Add(this.wpkyi);
         this.Controls.Add(this.wpksi);
         this.Controls.Add(this.wpini);
         this.Controls.Add(this.wpili);
         this.Controls.Add(this.wpidi);
         this.Controls.Add(this.wpiai);
         this.Controls.Add(this.wphii);
         this.Controls.Add(this.wpgai);
         this.Controls.Add(this.wpfli);
         this.Controls.Add(this.wpdei);
         this.Controls.Add(this.wpdci);
         this.Controls.Add(this.wpcti);
         this.Controls.Add(this.wpcoi);
         this.Controls.Add(this.wpcai);
         this.Controls.Add(this.wpazi);
         this.Controls.Add(this.wpari);
         this.Controls.Add(this.wpali);
         this.Controls.Add(this.wpwai);
         this.Name = "ProductSelectionPageBasic";
         this.SetActive += new System.ComponentModel.CancelEventHandler(this.ProductSelectionPageBasic_SetActive);
         this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.ProductSelectionPage_WizardNext);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private CheckBox wpali;
      private CheckBox wpari;
      private CheckBox wpazi;
      private CheckBox wpcai;
      private CheckBox wpcoi;
      private CheckBox wpcti;
      private CheckBox wpdci;
      private CheckBox wpdei;
      private CheckBox wpfli;
      private CheckBox wpgai;
      private CheckBox wphii;
      private CheckBox wpiai;
      private CheckBox wpidi;
      private CheckBox wpili;
      private CheckBox wpini;
      private CheckBox wpksi;
      private CheckBox wpkyi;
      private CheckBox wplai;
      private CheckBox wpmai;
      private CheckBox wpmdi;
      private CheckBox wpmei;
      private CheckBox wpmii;
      private CheckBox wpmio;
      private CheckBox wpmni;
      private CheckBox wpmno;
      private CheckBox wpmoi;
      private CheckBox wpmsi;
      private CheckBox wpmti;
      private CheckBox wpnci;
      private CheckBox wpndi;
      private CheckBox wpnei;
      private CheckBox wpnhi;
      private CheckBox wpnji;
      private CheckBox wpnmi;
      private CheckBox wpnyi;
      private CheckBox wpohi;
      private CheckBox wpoki;
      private CheckBox wpori;
      private CheckBox wppai;
      private CheckBox wprii;
      private CheckBox wpsci;
      private CheckBox wputi;
      private CheckBox wpvai;
      private CheckBox wpvti;
      private CheckBox wpwii;
      private CheckBox wpwvi;
      private CheckBox wpyci;
      private CheckBox wpwai;

      private Wizard.Controls.ProSeriesLabel proSeriesLabel1;
   }
}
