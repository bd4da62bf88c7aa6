/*
 * Builds 252 map shapes from outlines stored in the form's resources, tags each with a country
 * code and name, then adds them all to mapControl1.
 */
using System.ComponentModel;
using System.Web;
using System.IO;
using System.Net.Mail;
using System.Media;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml.XPath;


using SpottyDogSoftware.Controls;

using Rebex;
using Rebex.Net;
using Rebex.Mail;

namespace MineVan
{
	public partial class ViewReport : System.Windows.Forms.Form
	{
		/// <summary>
		/// mapControl1 must already exist before this runs; FieldData writes spaces as _x0020_,
		/// while Name keeps them as plain spaces.
		/// </summary>
		private void InitializeMapShapes()
		{
		    // Resolves the form's resources by the ViewReport type, so every GetObject key below
		    // is looked up in ViewReport's resource set. A key missing there makes GetObject
		    // return null rather than throw, and the cast to Stream then passes null through to
		    // EncodedShapeData.
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewReport));
		    // Every shape is declared and constructed before any property is set. Each one stays a
		    // standalone object outside any collection until the Add block at the end of the
		    // method.
		    Dundas.Maps.WinControl.Shape shape1 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape2 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape3 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape4 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape5 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape6 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape7 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape8 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape9 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape10 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape11 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape12 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape13 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape14 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape15 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape16 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape17 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape18 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape19 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape20 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape21 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape22 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape23 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape24 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape25 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape26 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape27 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape28 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape29 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape30 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape31 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape32 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape33 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape34 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape35 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape36 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape37 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape38 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape39 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape40 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape41 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape42 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape43 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape44 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape45 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape46 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape47 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape48 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape49 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape50 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape51 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape52 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape53 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape54 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape55 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape56 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape57 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape58 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape59 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape60 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape61 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape62 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape63 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape64 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape65 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape66 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape67 = new Dundas.Maps.WinControl.Shape();
		    // The locals are numbered, not named after countries. Every reference, resource key
		    // and Add call below depends on the number alone, so renumbering one variable means
		    // changing its declaration, its block and its Add line together.
		    Dundas.Maps.WinControl.Shape shape68 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape69 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape70 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape71 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape72 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape73 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape74 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape75 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape76 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape77 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape78 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape79 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape80 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape81 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape82 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape83 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape84 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape85 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape86 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape87 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape88 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape89 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape90 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape91 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape92 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape93 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape94 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape95 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape96 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape97 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape98 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape99 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape100 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape101 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape102 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape103 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape104 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape105 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape106 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape107 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape108 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape109 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape110 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape111 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape112 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape113 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape114 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape115 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape116 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape117 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape118 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape119 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape120 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape121 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape122 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape123 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape124 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape125 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape126 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape127 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape128 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape129 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape130 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape131 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape132 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape133 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape134 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape135 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape136 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape137 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape138 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape139 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape140 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape141 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape142 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape143 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape144 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape145 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape146 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape147 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape148 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape149 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape150 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape151 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape152 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape153 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape154 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape155 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape156 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape157 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape158 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape159 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape160 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape161 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape162 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape163 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape164 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape165 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape166 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape167 = new Dundas.Maps.WinControl.Shape();
		    // These are plain locals, and mapControl1 is the only field this method touches. A
		    // shape that is declared but never passed to Add would not reach mapControl1.Shapes
		    // and would be dropped when the method returns.
		    Dundas.Maps.WinControl.Shape shape168 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape169 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape170 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape171 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape172 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape173 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape174 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape175 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape176 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape177 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape178 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape179 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape180 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape181 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape182 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape183 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape184 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape185 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape186 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape187 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape188 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape189 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape190 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape191 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape192 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape193 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape194 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape195 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape196 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape197 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape198 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape199 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape200 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape201 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape202 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape203 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape204 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape205 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape206 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape207 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape208 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape209 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape210 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape211 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape212 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape213 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape214 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape215 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape216 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape217 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape218 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape219 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape220 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape221 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape222 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape223 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape224 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape225 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape226 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape227 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape228 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape229 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape230 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape231 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape232 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape233 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape234 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape235 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape236 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape237 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape238 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape239 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape240 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape241 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape242 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape243 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape244 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape245 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape246 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape247 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape248 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape249 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape250 = new Dundas.Maps.WinControl.Shape();
		    Dundas.Maps.WinControl.Shape shape251 = new Dundas.Maps.WinControl.Shape();
		    // shape252 closes the list, giving 252 declarations. The configuration blocks and the
		    // Add calls below also run from 1 to 252 with no gaps.
		    Dundas.Maps.WinControl.Shape shape252 = new Dundas.Maps.WinControl.Shape();
		    
			// shape1
			// 
			shape1.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape1.EncodedShapeData")));
			// FieldData holds two key=value pairs joined by a single ampersand: FIPS_CNTRY=RS and
			// CNTRY_NAME=Russia. The resource key "shape1.EncodedShapeData" is a literal string,
			// so renaming the local does not change which resource is read.
			shape1.FieldData = "FIPS_CNTRY=RS&CNTRY_NAME=Russia";
			((Dundas.Maps.WinControl.NamedElement)(shape1)).Name = "Russia";
			// 
			// shape2
			// 
			shape2.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape2.EncodedShapeData")));
			// Code SV pairs with Svalbard. No character in the name needs escaping, so CNTRY_NAME
			// and Name carry identical text.
			shape2.FieldData = "FIPS_CNTRY=SV&CNTRY_NAME=Svalbard";
			((Dundas.Maps.WinControl.NamedElement)(shape2)).Name = "Svalbard";
			// 
			// shape3
			// 
			shape3.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape3.EncodedShapeData")));
			// GL and Greenland are stored as given. The code is a literal in the string and is not
			// computed from the name anywhere in this method.
			shape3.FieldData = "FIPS_CNTRY=GL&CNTRY_NAME=Greenland";
			((Dundas.Maps.WinControl.NamedElement)(shape3)).Name = "Greenland";
			// 
			// shape4
			// 
			shape4.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape4.EncodedShapeData")));
			// Here _x0020_ stands in for the one space in "Jan Mayen". The 9-character name grows
			// by 6 characters to 15 in FieldData, while Name keeps the plain spelling.
			shape4.FieldData = "FIPS_CNTRY=JN&CNTRY_NAME=Jan_x0020_Mayen";
			((Dundas.Maps.WinControl.NamedElement)(shape4)).Name = "Jan Mayen";
			// 
			// shape5
			// 
			shape5.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape5.EncodedShapeData")));
			// Code IC with Iceland. Like every value in FieldData, the name is unquoted; the
			// ampersand and the equals signs are the only structure in the string.
			shape5.FieldData = "FIPS_CNTRY=IC&CNTRY_NAME=Iceland";
			((Dundas.Maps.WinControl.NamedElement)(shape5)).Name = "Iceland";
			// 
			// shape6
			// 
			shape6.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape6.EncodedShapeData")));
			// Only the space is escaped in "Faroe_x0020_Is.". The trailing period stays literal,
			// which shows that escaping here covers spaces and a few symbols but not every
			// punctuation mark.
			shape6.FieldData = "FIPS_CNTRY=FO&CNTRY_NAME=Faroe_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape6)).Name = "Faroe Is.";
			// 
			// shape7
			// 
			shape7.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape7.EncodedShapeData")));
			// FI / Finland. Both pairs are set as one string literal, so the code and the name
			// cannot be changed independently without editing this string.
			shape7.FieldData = "FIPS_CNTRY=FI&CNTRY_NAME=Finland";
			((Dundas.Maps.WinControl.NamedElement)(shape7)).Name = "Finland";
			// 
			// shape8
			// 
			shape8.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape8.EncodedShapeData")));
			// EN pairs with Estonia. The code letters need not match the name's initials, so the
			// two-letter value has to be copied from data and cannot be derived.
			shape8.FieldData = "FIPS_CNTRY=EN&CNTRY_NAME=Estonia";
			((Dundas.Maps.WinControl.NamedElement)(shape8)).Name = "Estonia";
			// 
			// shape9
			// 
			shape9.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape9.EncodedShapeData")));
			// LG / Latvia is a plain-letter name with nothing to escape.
			shape9.FieldData = "FIPS_CNTRY=LG&CNTRY_NAME=Latvia";
			((Dundas.Maps.WinControl.NamedElement)(shape9)).Name = "Latvia";
			// 
			// shape10
			// 
			shape10.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape10.EncodedShapeData")));
			// One space in "United Kingdom" becomes one _x0020_ token. The escaped value is 20
			// characters against 14 in Name.
			shape10.FieldData = "FIPS_CNTRY=UK&CNTRY_NAME=United_x0020_Kingdom";
			((Dundas.Maps.WinControl.NamedElement)(shape10)).Name = "United Kingdom";
			// 
			// shape11
			// 
			shape11.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape11.EncodedShapeData")));
			// LH / Lithuania. The plain name needs no escaping, so CNTRY_NAME matches Name
			// character for character.
			shape11.FieldData = "FIPS_CNTRY=LH&CNTRY_NAME=Lithuania";
			((Dundas.Maps.WinControl.NamedElement)(shape11)).Name = "Lithuania";
			// 
			// shape12
			// 
			shape12.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape12.EncodedShapeData")));
			// DA / Denmark. The code is again unrelated to the name's letters and is kept as a
			// literal.
			shape12.FieldData = "FIPS_CNTRY=DA&CNTRY_NAME=Denmark";
			((Dundas.Maps.WinControl.NamedElement)(shape12)).Name = "Denmark";
			// 
			// shape13
			// 
			shape13.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape13.EncodedShapeData")));
			// BO / Belarus. There is nothing to escape in this entry.
			shape13.FieldData = "FIPS_CNTRY=BO&CNTRY_NAME=Belarus";
			((Dundas.Maps.WinControl.NamedElement)(shape13)).Name = "Belarus";
			// 
			// shape14
			// 
			shape14.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape14.EncodedShapeData")));
			// "Isle of Man" has two spaces, so FieldData carries two _x0020_ tokens. The 11
			// characters grow to 23, each escaped character adding 6.
			shape14.FieldData = "FIPS_CNTRY=IM&CNTRY_NAME=Isle_x0020_of_x0020_Man";
			((Dundas.Maps.WinControl.NamedElement)(shape14)).Name = "Isle of Man";
			// 
			// shape15
			// 
			shape15.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape15.EncodedShapeData")));
			// EI / Ireland. The code is stored literally and is not computed from the name.
			shape15.FieldData = "FIPS_CNTRY=EI&CNTRY_NAME=Ireland";
			((Dundas.Maps.WinControl.NamedElement)(shape15)).Name = "Ireland";
			// 
			// shape16
			// 
			shape16.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape16.EncodedShapeData")));
			// PL / Poland. The plain name is identical in CNTRY_NAME and Name.
			shape16.FieldData = "FIPS_CNTRY=PL&CNTRY_NAME=Poland";
			((Dundas.Maps.WinControl.NamedElement)(shape16)).Name = "Poland";
			// 
			// shape17
			// 
			shape17.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape17.EncodedShapeData")));
			// The single space in "Czech Republic" is escaped. Name below keeps the plain form,
			// and that is the spelling a lookup by Name must use.
			shape17.FieldData = "FIPS_CNTRY=EZ&CNTRY_NAME=Czech_x0020_Republic";
			((Dundas.Maps.WinControl.NamedElement)(shape17)).Name = "Czech Republic";
			// 
			// shape18
			// 
			shape18.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape18.EncodedShapeData")));
			// MG / Mongolia, with nothing to escape.
			shape18.FieldData = "FIPS_CNTRY=MG&CNTRY_NAME=Mongolia";
			((Dundas.Maps.WinControl.NamedElement)(shape18)).Name = "Mongolia";
			// 
			// shape19
			// 
			shape19.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape19.EncodedShapeData")));
			// UP / Ukraine. The code letters are again not the name's initials.
			shape19.FieldData = "FIPS_CNTRY=UP&CNTRY_NAME=Ukraine";
			((Dundas.Maps.WinControl.NamedElement)(shape19)).Name = "Ukraine";
			// 
			// shape20
			// 
			shape20.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape20.EncodedShapeData")));
			// LU / Luxembourg. The plain name matches in both places.
			shape20.FieldData = "FIPS_CNTRY=LU&CNTRY_NAME=Luxembourg";
			((Dundas.Maps.WinControl.NamedElement)(shape20)).Name = "Luxembourg";
			// 
			// shape21
			// 
			shape21.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape21.EncodedShapeData")));
			// GM / Germany. The code differs from the name's first letters and is kept as data.
			shape21.FieldData = "FIPS_CNTRY=GM&CNTRY_NAME=Germany";
			((Dundas.Maps.WinControl.NamedElement)(shape21)).Name = "Germany";
			// 
			// shape22
			// 
			shape22.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape22.EncodedShapeData")));
			// GK / Guernsey, with nothing to escape.
			shape22.FieldData = "FIPS_CNTRY=GK&CNTRY_NAME=Guernsey";
			((Dundas.Maps.WinControl.NamedElement)(shape22)).Name = "Guernsey";
			// 
			// shape23
			// 
			shape23.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape23.EncodedShapeData")));
			// LO / Slovakia. The code is a literal unrelated to the spelling.
			shape23.FieldData = "FIPS_CNTRY=LO&CNTRY_NAME=Slovakia";
			((Dundas.Maps.WinControl.NamedElement)(shape23)).Name = "Slovakia";
			// 
			// shape24
			// 
			shape24.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape24.EncodedShapeData")));
			// MD / Moldova. The plain name is identical in both places.
			shape24.FieldData = "FIPS_CNTRY=MD&CNTRY_NAME=Moldova";
			((Dundas.Maps.WinControl.NamedElement)(shape24)).Name = "Moldova";
			// 
			// shape25
			// 
			shape25.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape25.EncodedShapeData")));
			// HU / Hungary, with nothing to escape.
			shape25.FieldData = "FIPS_CNTRY=HU&CNTRY_NAME=Hungary";
			((Dundas.Maps.WinControl.NamedElement)(shape25)).Name = "Hungary";
			// 
			// shape26
			// 
			shape26.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape26.EncodedShapeData")));
			// AU / Austria. Because the code is data, AU here must not be read from the name.
			shape26.FieldData = "FIPS_CNTRY=AU&CNTRY_NAME=Austria";
			((Dundas.Maps.WinControl.NamedElement)(shape26)).Name = "Austria";
			// 
			// shape27
			// 
			shape27.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape27.EncodedShapeData")));
			// LS / Liechtenstein, the longest unescaped name so far at 13 letters, stored
			// unchanged.
			shape27.FieldData = "FIPS_CNTRY=LS&CNTRY_NAME=Liechtenstein";
			((Dundas.Maps.WinControl.NamedElement)(shape27)).Name = "Liechtenstein";
			// 
			// shape28
			// 
			shape28.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape28.EncodedShapeData")));
			// SI / Slovenia, with nothing to escape.
			shape28.FieldData = "FIPS_CNTRY=SI&CNTRY_NAME=Slovenia";
			((Dundas.Maps.WinControl.NamedElement)(shape28)).Name = "Slovenia";
			// 
			// shape29
			// 
			shape29.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape29.EncodedShapeData")));
			// SZ / Switzerland. The plain name matches Name exactly.
			shape29.FieldData = "FIPS_CNTRY=SZ&CNTRY_NAME=Switzerland";
			((Dundas.Maps.WinControl.NamedElement)(shape29)).Name = "Switzerland";
			// 
			// shape30
			// 
			shape30.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape30.EncodedShapeData")));
			// FR / France, with nothing to escape.
			shape30.FieldData = "FIPS_CNTRY=FR&CNTRY_NAME=France";
			((Dundas.Maps.WinControl.NamedElement)(shape30)).Name = "France";
			// 
			// shape31
			// 
			shape31.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape31.EncodedShapeData")));
			// SR / Serbia. The code is stored as a literal.
			shape31.FieldData = "FIPS_CNTRY=SR&CNTRY_NAME=Serbia";
			((Dundas.Maps.WinControl.NamedElement)(shape31)).Name = "Serbia";
			// 
			// shape32
			// 
			shape32.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape32.EncodedShapeData")));
			// RO / Romania. The plain name matches in both places.
			shape32.FieldData = "FIPS_CNTRY=RO&CNTRY_NAME=Romania";
			((Dundas.Maps.WinControl.NamedElement)(shape32)).Name = "Romania";
			// 
			// shape33
			// 
			shape33.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape33.EncodedShapeData")));
			// Three characters are escaped here: two spaces as _x0020_ and the ampersand as
			// _x0026_. The escaped ampersand keeps the only literal & in the string as the one
			// between the two pairs. The 20-character name becomes 38 characters.
			shape33.FieldData = "FIPS_CNTRY=BK&CNTRY_NAME=Bosnia_x0020__x0026__x0020_Herzegovina";
			((Dundas.Maps.WinControl.NamedElement)(shape33)).Name = "Bosnia & Herzegovina";
			// 
			// shape34
			// 
			shape34.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape34.EncodedShapeData")));
			// HR / Croatia, with nothing to escape.
			shape34.FieldData = "FIPS_CNTRY=HR&CNTRY_NAME=Croatia";
			((Dundas.Maps.WinControl.NamedElement)(shape34)).Name = "Croatia";
			// 
			// shape35
			// 
			shape35.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape35.EncodedShapeData")));
			// BU / Bulgaria. The plain name matches Name.
			shape35.FieldData = "FIPS_CNTRY=BU&CNTRY_NAME=Bulgaria";
			((Dundas.Maps.WinControl.NamedElement)(shape35)).Name = "Bulgaria";
			// 
			// shape36
			// 
			shape36.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape36.EncodedShapeData")));
			// One space is escaped, so "San Marino" grows from 10 to 16 characters.
			shape36.FieldData = "FIPS_CNTRY=SM&CNTRY_NAME=San_x0020_Marino";
			((Dundas.Maps.WinControl.NamedElement)(shape36)).Name = "San Marino";
			// 
			// shape37
			// 
			shape37.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape37.EncodedShapeData")));
			// MN / Monaco. The code is a literal and is not derived from the name.
			shape37.FieldData = "FIPS_CNTRY=MN&CNTRY_NAME=Monaco";
			((Dundas.Maps.WinControl.NamedElement)(shape37)).Name = "Monaco";
			// 
			// shape38
			// 
			shape38.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape38.EncodedShapeData")));
			// MW / Montenegro, with nothing to escape.
			shape38.FieldData = "FIPS_CNTRY=MW&CNTRY_NAME=Montenegro";
			((Dundas.Maps.WinControl.NamedElement)(shape38)).Name = "Montenegro";
			// 
			// shape39
			// 
			shape39.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape39.EncodedShapeData")));
			// KG / Kyrgyzstan. The plain name matches Name exactly.
			shape39.FieldData = "FIPS_CNTRY=KG&CNTRY_NAME=Kyrgyzstan";
			((Dundas.Maps.WinControl.NamedElement)(shape39)).Name = "Kyrgyzstan";
			// 
			// shape40
			// 
			shape40.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape40.EncodedShapeData")));
			// AN / Andorra, with nothing to escape.
			shape40.FieldData = "FIPS_CNTRY=AN&CNTRY_NAME=Andorra";
			((Dundas.Maps.WinControl.NamedElement)(shape40)).Name = "Andorra";
			// 
			// shape41
			// 
			shape41.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape41.EncodedShapeData")));
			// MK / Macedonia. The plain name is identical in both places.
			shape41.FieldData = "FIPS_CNTRY=MK&CNTRY_NAME=Macedonia";
			((Dundas.Maps.WinControl.NamedElement)(shape41)).Name = "Macedonia";
			// 
			// shape42
			// 
			shape42.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape42.EncodedShapeData")));
			// AJ / Azerbaijan. The code is stored as given.
			shape42.FieldData = "FIPS_CNTRY=AJ&CNTRY_NAME=Azerbaijan";
			((Dundas.Maps.WinControl.NamedElement)(shape42)).Name = "Azerbaijan";
			// 
			// shape43
			// 
			shape43.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape43.EncodedShapeData")));
			// AL / Albania, with nothing to escape.
			shape43.FieldData = "FIPS_CNTRY=AL&CNTRY_NAME=Albania";
			((Dundas.Maps.WinControl.NamedElement)(shape43)).Name = "Albania";
			// 
			// shape44
			// 
			shape44.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape44.EncodedShapeData")));
			// TX / Turkmenistan. The code letters are unrelated to the name.
			shape44.FieldData = "FIPS_CNTRY=TX&CNTRY_NAME=Turkmenistan";
			((Dundas.Maps.WinControl.NamedElement)(shape44)).Name = "Turkmenistan";
			// 
			// shape45
			// 
			shape45.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape45.EncodedShapeData")));
			// UZ / Uzbekistan. The plain name matches Name.
			shape45.FieldData = "FIPS_CNTRY=UZ&CNTRY_NAME=Uzbekistan";
			((Dundas.Maps.WinControl.NamedElement)(shape45)).Name = "Uzbekistan";
			// 
			// shape46
			// 
			shape46.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape46.EncodedShapeData")));
			// TI / Tajikistan, with nothing to escape.
			shape46.FieldData = "FIPS_CNTRY=TI&CNTRY_NAME=Tajikistan";
			((Dundas.Maps.WinControl.NamedElement)(shape46)).Name = "Tajikistan";
			// 
			// shape47
			// 
			shape47.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape47.EncodedShapeData")));
			// One space in "North Korea" is escaped, giving 17 characters in FieldData against 11
			// in Name.
			shape47.FieldData = "FIPS_CNTRY=KN&CNTRY_NAME=North_x0020_Korea";
			((Dundas.Maps.WinControl.NamedElement)(shape47)).Name = "North Korea";
			// 
			// shape48
			// 
			shape48.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape48.EncodedShapeData")));
			// AG / Algeria. The code is a literal.
			shape48.FieldData = "FIPS_CNTRY=AG&CNTRY_NAME=Algeria";
			((Dundas.Maps.WinControl.NamedElement)(shape48)).Name = "Algeria";
			// 
			// shape49
			// 
			shape49.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape49.EncodedShapeData")));
			// GI / Gibraltar, with nothing to escape.
			shape49.FieldData = "FIPS_CNTRY=GI&CNTRY_NAME=Gibraltar";
			((Dundas.Maps.WinControl.NamedElement)(shape49)).Name = "Gibraltar";
			// 
			// shape50
			// 
			shape50.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape50.EncodedShapeData")));
			// AF / Afghanistan. The plain name matches in both places.
			shape50.FieldData = "FIPS_CNTRY=AF&CNTRY_NAME=Afghanistan";
			((Dundas.Maps.WinControl.NamedElement)(shape50)).Name = "Afghanistan";
			// 
			// shape51
			// 
			shape51.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape51.EncodedShapeData")));
			// MT / Malta, with nothing to escape.
			shape51.FieldData = "FIPS_CNTRY=MT&CNTRY_NAME=Malta";
			((Dundas.Maps.WinControl.NamedElement)(shape51)).Name = "Malta";
			// 
			// shape52
			// 
			shape52.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape52.EncodedShapeData")));
			// IZ / Iraq. The code is stored as data and is not derived from the spelling.
			shape52.FieldData = "FIPS_CNTRY=IZ&CNTRY_NAME=Iraq";
			((Dundas.Maps.WinControl.NamedElement)(shape52)).Name = "Iraq";
			// 
			// shape53
			// 
			shape53.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape53.EncodedShapeData")));
			// CY / Cyprus. The plain name matches Name.
			shape53.FieldData = "FIPS_CNTRY=CY&CNTRY_NAME=Cyprus";
			((Dundas.Maps.WinControl.NamedElement)(shape53)).Name = "Cyprus";
			// 
			// shape54
			// 
			shape54.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape54.EncodedShapeData")));
			// LE / Lebanon, with nothing to escape.
			shape54.FieldData = "FIPS_CNTRY=LE&CNTRY_NAME=Lebanon";
			((Dundas.Maps.WinControl.NamedElement)(shape54)).Name = "Lebanon";
			// 
			// shape55
			// 
			shape55.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape55.EncodedShapeData")));
			// LY / Libya. The plain name is identical in both places.
			shape55.FieldData = "FIPS_CNTRY=LY&CNTRY_NAME=Libya";
			((Dundas.Maps.WinControl.NamedElement)(shape55)).Name = "Libya";
			// 
			// shape56
			// 
			shape56.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape56.EncodedShapeData")));
			// JO / Jordan, with nothing to escape.
			shape56.FieldData = "FIPS_CNTRY=JO&CNTRY_NAME=Jordan";
			((Dundas.Maps.WinControl.NamedElement)(shape56)).Name = "Jordan";
			// 
			// shape57
			// 
			shape57.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape57.EncodedShapeData")));
			// "Gaza Strip" escapes its one space, going from 10 characters to 16.
			shape57.FieldData = "FIPS_CNTRY=GZ&CNTRY_NAME=Gaza_x0020_Strip";
			((Dundas.Maps.WinControl.NamedElement)(shape57)).Name = "Gaza Strip";
			// 
			// shape58
			// 
			shape58.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape58.EncodedShapeData")));
			// JA / Japan. The code is a literal.
			shape58.FieldData = "FIPS_CNTRY=JA&CNTRY_NAME=Japan";
			((Dundas.Maps.WinControl.NamedElement)(shape58)).Name = "Japan";
			// 
			// shape59
			// 
			shape59.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape59.EncodedShapeData")));
			// PK / Pakistan, with nothing to escape.
			shape59.FieldData = "FIPS_CNTRY=PK&CNTRY_NAME=Pakistan";
			((Dundas.Maps.WinControl.NamedElement)(shape59)).Name = "Pakistan";
			// 
			// shape60
			// 
			shape60.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape60.EncodedShapeData")));
			// Only the space is escaped in "Midway Is."; the period stays literal.
			shape60.FieldData = "FIPS_CNTRY=MQ&CNTRY_NAME=Midway_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape60)).Name = "Midway Is.";
			// 
			// shape61
			// 
			shape61.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape61.EncodedShapeData")));
			// NP / Nepal. The plain name matches Name.
			shape61.FieldData = "FIPS_CNTRY=NP&CNTRY_NAME=Nepal";
			((Dundas.Maps.WinControl.NamedElement)(shape61)).Name = "Nepal";
			// 
			// shape62
			// 
			shape62.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape62.EncodedShapeData")));
			// BT / Bhutan, with nothing to escape.
			shape62.FieldData = "FIPS_CNTRY=BT&CNTRY_NAME=Bhutan";
			((Dundas.Maps.WinControl.NamedElement)(shape62)).Name = "Bhutan";
			// 
			// shape63
			// 
			shape63.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape63.EncodedShapeData")));
			// "The Bahamas" keeps its leading article in both CNTRY_NAME and Name, with its one
			// space escaped only in FieldData.
			shape63.FieldData = "FIPS_CNTRY=BF&CNTRY_NAME=The_x0020_Bahamas";
			((Dundas.Maps.WinControl.NamedElement)(shape63)).Name = "The Bahamas";
			// 
			// shape64
			// 
			shape64.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape64.EncodedShapeData")));
			// One space is escaped in "Western Sahara", 14 characters becoming 20.
			shape64.FieldData = "FIPS_CNTRY=WI&CNTRY_NAME=Western_x0020_Sahara";
			((Dundas.Maps.WinControl.NamedElement)(shape64)).Name = "Western Sahara";
			// 
			// shape65
			// 
			shape65.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape65.EncodedShapeData")));
			// BG / Bangladesh, with nothing to escape.
			shape65.FieldData = "FIPS_CNTRY=BG&CNTRY_NAME=Bangladesh";
			((Dundas.Maps.WinControl.NamedElement)(shape65)).Name = "Bangladesh";
			// 
			// shape66
			// 
			shape66.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape66.EncodedShapeData")));
			// TW / Taiwan. The plain name matches in both places.
			shape66.FieldData = "FIPS_CNTRY=TW&CNTRY_NAME=Taiwan";
			((Dundas.Maps.WinControl.NamedElement)(shape66)).Name = "Taiwan";
			// 
			// shape67
			// 
			shape67.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape67.EncodedShapeData")));
			// MU / Oman. The code shares no letters with the name, so it has to come from data.
			shape67.FieldData = "FIPS_CNTRY=MU&CNTRY_NAME=Oman";
			((Dundas.Maps.WinControl.NamedElement)(shape67)).Name = "Oman";
			// 
			// shape68
			// 
			shape68.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape68.EncodedShapeData")));
			// MR / Mauritania, with nothing to escape.
			shape68.FieldData = "FIPS_CNTRY=MR&CNTRY_NAME=Mauritania";
			((Dundas.Maps.WinControl.NamedElement)(shape68)).Name = "Mauritania";
			// 
			// shape69
			// 
			shape69.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape69.EncodedShapeData")));
			// One escaped space in "Saudi Arabia" gives 18 characters against 12 in Name.
			shape69.FieldData = "FIPS_CNTRY=SA&CNTRY_NAME=Saudi_x0020_Arabia";
			((Dundas.Maps.WinControl.NamedElement)(shape69)).Name = "Saudi Arabia";
			// 
			// shape70
			// 
			shape70.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape70.EncodedShapeData")));
			// LA / Laos, with nothing to escape.
			shape70.FieldData = "FIPS_CNTRY=LA&CNTRY_NAME=Laos";
			((Dundas.Maps.WinControl.NamedElement)(shape70)).Name = "Laos";
			// 
			// shape71
			// 
			shape71.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape71.EncodedShapeData")));
			// "Dominican Republic" escapes one space. The Name below is the plain 18-character
			// form.
			shape71.FieldData = "FIPS_CNTRY=DR&CNTRY_NAME=Dominican_x0020_Republic";
			((Dundas.Maps.WinControl.NamedElement)(shape71)).Name = "Dominican Republic";
			// 
			// shape72
			// 
			shape72.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape72.EncodedShapeData")));
			// The space in "Cayman Is." is escaped and the period is left as is.
			shape72.FieldData = "FIPS_CNTRY=CJ&CNTRY_NAME=Cayman_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape72)).Name = "Cayman Is.";
			// 
			// shape73
			// 
			shape73.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape73.EncodedShapeData")));
			// "Wake I." escapes its space; the closing period is kept literally.
			shape73.FieldData = "FIPS_CNTRY=WQ&CNTRY_NAME=Wake_x0020_I.";
			((Dundas.Maps.WinControl.NamedElement)(shape73)).Name = "Wake I.";
			// 
			// shape74
			// 
			shape74.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape74.EncodedShapeData")));
			// Two spaces are escaped in "British Virgin Is.", giving 18 characters plus 12, or 30
			// in FieldData.
			shape74.FieldData = "FIPS_CNTRY=VI&CNTRY_NAME=British_x0020_Virgin_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape74)).Name = "British Virgin Is.";
			// 
			// shape75
			// 
			shape75.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape75.EncodedShapeData")));
			// "Puerto Rico" escapes one space, going from 11 characters to 17.
			shape75.FieldData = "FIPS_CNTRY=RQ&CNTRY_NAME=Puerto_x0020_Rico";
			((Dundas.Maps.WinControl.NamedElement)(shape75)).Name = "Puerto Rico";
			// 
			// shape76
			// 
			shape76.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape76.EncodedShapeData")));
			// AV / Anguilla, with nothing to escape.
			shape76.FieldData = "FIPS_CNTRY=AV&CNTRY_NAME=Anguilla";
			((Dundas.Maps.WinControl.NamedElement)(shape76)).Name = "Anguilla";
			// 
			// shape77
			// 
			shape77.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape77.EncodedShapeData")));
			// NG / Niger. The plain name matches Name, and this entry is separate from the Nigeria
			// entry further down.
			shape77.FieldData = "FIPS_CNTRY=NG&CNTRY_NAME=Niger";
			((Dundas.Maps.WinControl.NamedElement)(shape77)).Name = "Niger";
			// 
			// shape78
			// 
			shape78.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape78.EncodedShapeData")));
			// ER / Eritrea, with nothing to escape.
			shape78.FieldData = "FIPS_CNTRY=ER&CNTRY_NAME=Eritrea";
			((Dundas.Maps.WinControl.NamedElement)(shape78)).Name = "Eritrea";
			// 
			// shape79
			// 
			shape79.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape79.EncodedShapeData")));
			// "St. Kitts & Nevis" escapes three spaces and one ampersand, so 17 characters grow by
			// 24 to 41. The period after "St" stays literal.
			shape79.FieldData = "FIPS_CNTRY=SC&CNTRY_NAME=St._x0020_Kitts_x0020__x0026__x0020_Nevis";
			((Dundas.Maps.WinControl.NamedElement)(shape79)).Name = "St. Kitts & Nevis";
			// 
			// shape80
			// 
			shape80.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape80.EncodedShapeData")));
			// "Antigua & Barbuda" escapes two spaces and the ampersand, taking 17 characters to
			// 35.
			shape80.FieldData = "FIPS_CNTRY=AC&CNTRY_NAME=Antigua_x0020__x0026__x0020_Barbuda";
			((Dundas.Maps.WinControl.NamedElement)(shape80)).Name = "Antigua & Barbuda";
			// 
			// shape81
			// 
			shape81.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape81.EncodedShapeData")));
			// MH / Montserrat, with nothing to escape.
			shape81.FieldData = "FIPS_CNTRY=MH&CNTRY_NAME=Montserrat";
			((Dundas.Maps.WinControl.NamedElement)(shape81)).Name = "Montserrat";
			// 
			// shape82
			// 
			shape82.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape82.EncodedShapeData")));
			// "Johnston Atoll" escapes one space, 14 characters becoming 20.
			shape82.FieldData = "FIPS_CNTRY=JQ&CNTRY_NAME=Johnston_x0020_Atoll";
			((Dundas.Maps.WinControl.NamedElement)(shape82)).Name = "Johnston Atoll";
			// 
			// shape83
			// 
			shape83.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape83.EncodedShapeData")));
			// The space in "Paracel Is." is escaped and the period is kept.
			shape83.FieldData = "FIPS_CNTRY=PF&CNTRY_NAME=Paracel_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape83)).Name = "Paracel Is.";
			// 
			// shape84
			// 
			shape84.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape84.EncodedShapeData")));
			// ML / Mali. The plain name matches Name.
			shape84.FieldData = "FIPS_CNTRY=ML&CNTRY_NAME=Mali";
			((Dundas.Maps.WinControl.NamedElement)(shape84)).Name = "Mali";
			// 
			// shape85
			// 
			shape85.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape85.EncodedShapeData")));
			// SG / Senegal, with nothing to escape.
			shape85.FieldData = "FIPS_CNTRY=SG&CNTRY_NAME=Senegal";
			((Dundas.Maps.WinControl.NamedElement)(shape85)).Name = "Senegal";
			// 
			// shape86
			// 
			shape86.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape86.EncodedShapeData")));
			// GP / Guadeloupe. The code is a literal.
			shape86.FieldData = "FIPS_CNTRY=GP&CNTRY_NAME=Guadeloupe";
			((Dundas.Maps.WinControl.NamedElement)(shape86)).Name = "Guadeloupe";
			// 
			// shape87
			// 
			shape87.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape87.EncodedShapeData")));
			// "Cape Verde" escapes one space, going from 10 characters to 16.
			shape87.FieldData = "FIPS_CNTRY=CV&CNTRY_NAME=Cape_x0020_Verde";
			((Dundas.Maps.WinControl.NamedElement)(shape87)).Name = "Cape Verde";
			// 
			// shape88
			// 
			shape88.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape88.EncodedShapeData")));
			// Two spaces are escaped in "Northern Mariana Is.", 20 characters growing to 32. The
			// period stays literal.
			shape88.FieldData = "FIPS_CNTRY=CQ&CNTRY_NAME=Northern_x0020_Mariana_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape88)).Name = "Northern Mariana Is.";
			// 
			// shape89
			// 
			shape89.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape89.EncodedShapeData")));
			// "Burkina Faso" escapes one space, giving 18 characters against 12.
			shape89.FieldData = "FIPS_CNTRY=UV&CNTRY_NAME=Burkina_x0020_Faso";
			((Dundas.Maps.WinControl.NamedElement)(shape89)).Name = "Burkina Faso";
			// 
			// shape90
			// 
			shape90.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape90.EncodedShapeData")));
			// ET / Ethiopia, with nothing to escape.
			shape90.FieldData = "FIPS_CNTRY=ET&CNTRY_NAME=Ethiopia";
			((Dundas.Maps.WinControl.NamedElement)(shape90)).Name = "Ethiopia";
			// 
			// shape91
			// 
			shape91.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape91.EncodedShapeData")));
			// MB / Martinique. The plain name matches in both places.
			shape91.FieldData = "FIPS_CNTRY=MB&CNTRY_NAME=Martinique";
			((Dundas.Maps.WinControl.NamedElement)(shape91)).Name = "Martinique";
			// 
			// shape92
			// 
			shape92.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape92.EncodedShapeData")));
			// "St. Lucia" escapes only the space; both the period and the letters are left
			// unchanged.
			shape92.FieldData = "FIPS_CNTRY=ST&CNTRY_NAME=St._x0020_Lucia";
			((Dundas.Maps.WinControl.NamedElement)(shape92)).Name = "St. Lucia";
			// 
			// shape93
			// 
			shape93.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape93.EncodedShapeData")));
			// "El Salvador" escapes one space, 11 characters becoming 17.
			shape93.FieldData = "FIPS_CNTRY=ES&CNTRY_NAME=El_x0020_Salvador";
			((Dundas.Maps.WinControl.NamedElement)(shape93)).Name = "El Salvador";
			// 
			// shape94
			// 
			shape94.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape94.EncodedShapeData")));
			// GQ / Guam, with nothing to escape.
			shape94.FieldData = "FIPS_CNTRY=GQ&CNTRY_NAME=Guam";
			((Dundas.Maps.WinControl.NamedElement)(shape94)).Name = "Guam";
			// 
			// shape95
			// 
			shape95.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape95.EncodedShapeData")));
			// The longest escape run so far: four spaces and one ampersand become five 7-character
			// tokens. The 28-character "St. Vincent & the Grenadines" grows by 30 to 58.
			shape95.FieldData = "FIPS_CNTRY=VC&CNTRY_NAME=St._x0020_Vincent_x0020__x0026__x0020_the_x0020_Grenadines";
			((Dundas.Maps.WinControl.NamedElement)(shape95)).Name = "St. Vincent & the Grenadines";
			// 
			// shape96
			// 
			shape96.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape96.EncodedShapeData")));
			// BB / Barbados, with nothing to escape.
			shape96.FieldData = "FIPS_CNTRY=BB&CNTRY_NAME=Barbados";
			((Dundas.Maps.WinControl.NamedElement)(shape96)).Name = "Barbados";
			// 
			// shape97
			// 
			shape97.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape97.EncodedShapeData")));
			// RP / Philippines. The code letters are unrelated to the name.
			shape97.FieldData = "FIPS_CNTRY=RP&CNTRY_NAME=Philippines";
			((Dundas.Maps.WinControl.NamedElement)(shape97)).Name = "Philippines";
			// 
			// shape98
			// 
			shape98.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape98.EncodedShapeData")));
			// CM / Cameroon. The plain name matches Name.
			shape98.FieldData = "FIPS_CNTRY=CM&CNTRY_NAME=Cameroon";
			((Dundas.Maps.WinControl.NamedElement)(shape98)).Name = "Cameroon";
			// 
			// shape99
			// 
			shape99.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape99.EncodedShapeData")));
			// NU / Nicaragua, with nothing to escape.
			shape99.FieldData = "FIPS_CNTRY=NU&CNTRY_NAME=Nicaragua";
			((Dundas.Maps.WinControl.NamedElement)(shape99)).Name = "Nicaragua";
			// 
			// shape100
			// 
			shape100.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape100.EncodedShapeData")));
			// BM / Myanmar. The code is stored as data.
			shape100.FieldData = "FIPS_CNTRY=BM&CNTRY_NAME=Myanmar";
			((Dundas.Maps.WinControl.NamedElement)(shape100)).Name = "Myanmar";
			// 
			// shape101
			// 
			shape101.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape101.EncodedShapeData")));
			// AA / Aruba, with nothing to escape.
			shape101.FieldData = "FIPS_CNTRY=AA&CNTRY_NAME=Aruba";
			((Dundas.Maps.WinControl.NamedElement)(shape101)).Name = "Aruba";
			// 
			// shape102
			// 
			shape102.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape102.EncodedShapeData")));
			// CB / Cambodia. The plain name matches in both places.
			shape102.FieldData = "FIPS_CNTRY=CB&CNTRY_NAME=Cambodia";
			((Dundas.Maps.WinControl.NamedElement)(shape102)).Name = "Cambodia";
			// 
			// shape103
			// 
			shape103.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape103.EncodedShapeData")));
			// "Netherlands Antilles" escapes one space, going from 20 characters to 26.
			shape103.FieldData = "FIPS_CNTRY=NT&CNTRY_NAME=Netherlands_x0020_Antilles";
			((Dundas.Maps.WinControl.NamedElement)(shape103)).Name = "Netherlands Antilles";
			// 
			// shape104
			// 
			shape104.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape104.EncodedShapeData")));
			// GJ / Grenada, with nothing to escape.
			shape104.FieldData = "FIPS_CNTRY=GJ&CNTRY_NAME=Grenada";
			((Dundas.Maps.WinControl.NamedElement)(shape104)).Name = "Grenada";
			// 
			// shape105
			// 
			shape105.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape105.EncodedShapeData")));
			// DJ / Djibouti. The plain name matches Name.
			shape105.FieldData = "FIPS_CNTRY=DJ&CNTRY_NAME=Djibouti";
			((Dundas.Maps.WinControl.NamedElement)(shape105)).Name = "Djibouti";
			// 
			// shape106
			// 
			shape106.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape106.EncodedShapeData")));
			// "Trinidad & Tobago" escapes two spaces and the ampersand, 17 characters becoming 35.
			shape106.FieldData = "FIPS_CNTRY=TD&CNTRY_NAME=Trinidad_x0020__x0026__x0020_Tobago";
			((Dundas.Maps.WinControl.NamedElement)(shape106)).Name = "Trinidad & Tobago";
			// 
			// shape107
			// 
			shape107.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape107.EncodedShapeData")));
			// CD / Chad, with nothing to escape.
			shape107.FieldData = "FIPS_CNTRY=CD&CNTRY_NAME=Chad";
			((Dundas.Maps.WinControl.NamedElement)(shape107)).Name = "Chad";
			// 
			// shape108
			// 
			shape108.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape108.EncodedShapeData")));
			// TO / Togo. The code is a literal.
			shape108.FieldData = "FIPS_CNTRY=TO&CNTRY_NAME=Togo";
			((Dundas.Maps.WinControl.NamedElement)(shape108)).Name = "Togo";
			// 
			// shape109
			// 
			shape109.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape109.EncodedShapeData")));
			// The space in "Spratly Is." is escaped and the period is kept.
			shape109.FieldData = "FIPS_CNTRY=PG&CNTRY_NAME=Spratly_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape109)).Name = "Spratly Is.";
			// 
			// shape110
			// 
			shape110.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape110.EncodedShapeData")));
			// "Sierra Leone" escapes one space, giving 18 characters against 12.
			shape110.FieldData = "FIPS_CNTRY=SL&CNTRY_NAME=Sierra_x0020_Leone";
			((Dundas.Maps.WinControl.NamedElement)(shape110)).Name = "Sierra Leone";
			// 
			// shape111
			// 
			shape111.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape111.EncodedShapeData")));
			// GY / Guyana, with nothing to escape.
			shape111.FieldData = "FIPS_CNTRY=GY&CNTRY_NAME=Guyana";
			((Dundas.Maps.WinControl.NamedElement)(shape111)).Name = "Guyana";
			// 
			// shape112
			// 
			shape112.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape112.EncodedShapeData")));
			// LI / Liberia. The plain name matches Name.
			shape112.FieldData = "FIPS_CNTRY=LI&CNTRY_NAME=Liberia";
			((Dundas.Maps.WinControl.NamedElement)(shape112)).Name = "Liberia";
			// 
			// shape113
			// 
			shape113.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape113.EncodedShapeData")));
			// BN / Benin, with nothing to escape.
			shape113.FieldData = "FIPS_CNTRY=BN&CNTRY_NAME=Benin";
			((Dundas.Maps.WinControl.NamedElement)(shape113)).Name = "Benin";
			// 
			// shape114
			// 
			shape114.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape114.EncodedShapeData")));
			// "Sri Lanka" escapes one space, 9 characters becoming 15.
			shape114.FieldData = "FIPS_CNTRY=CE&CNTRY_NAME=Sri_x0020_Lanka";
			((Dundas.Maps.WinControl.NamedElement)(shape114)).Name = "Sri Lanka";
			// 
			// shape115
			// 
			shape115.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape115.EncodedShapeData")));
			// NI / Nigeria. Its plain name is distinct from "Niger" above, so the two Name values
			// differ.
			shape115.FieldData = "FIPS_CNTRY=NI&CNTRY_NAME=Nigeria";
			((Dundas.Maps.WinControl.NamedElement)(shape115)).Name = "Nigeria";
			// 
			// shape116
			// 
			shape116.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape116.EncodedShapeData")));
			// SU / Sudan, with nothing to escape.
			shape116.FieldData = "FIPS_CNTRY=SU&CNTRY_NAME=Sudan";
			((Dundas.Maps.WinControl.NamedElement)(shape116)).Name = "Sudan";
			// 
			// shape117
			// 
			shape117.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape117.EncodedShapeData")));
			// MY / Malaysia. The code is a literal.
			shape117.FieldData = "FIPS_CNTRY=MY&CNTRY_NAME=Malaysia";
			((Dundas.Maps.WinControl.NamedElement)(shape117)).Name = "Malaysia";
			// 
			// shape118
			// 
			shape118.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape118.EncodedShapeData")));
			// NS / Suriname, with nothing to escape.
			shape118.FieldData = "FIPS_CNTRY=NS&CNTRY_NAME=Suriname";
			((Dundas.Maps.WinControl.NamedElement)(shape118)).Name = "Suriname";
			// 
			// shape119
			// 
			shape119.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape119.EncodedShapeData")));
			// "French Guiana" escapes one space, going from 13 characters to 19.
			shape119.FieldData = "FIPS_CNTRY=FG&CNTRY_NAME=French_x0020_Guiana";
			((Dundas.Maps.WinControl.NamedElement)(shape119)).Name = "French Guiana";
			// 
			// shape120
			// 
			shape120.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape120.EncodedShapeData")));
			// SO / Somalia. The plain name matches in both places.
			shape120.FieldData = "FIPS_CNTRY=SO&CNTRY_NAME=Somalia";
			((Dundas.Maps.WinControl.NamedElement)(shape120)).Name = "Somalia";
			// 
			// shape121
			// 
			shape121.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape121.EncodedShapeData")));
			// FM / Micronesia, with nothing to escape.
			shape121.FieldData = "FIPS_CNTRY=FM&CNTRY_NAME=Micronesia";
			((Dundas.Maps.WinControl.NamedElement)(shape121)).Name = "Micronesia";
			// 
			// shape122
			// 
			shape122.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape122.EncodedShapeData")));
			// BX / Brunei. The code is stored as given.
			shape122.FieldData = "FIPS_CNTRY=BX&CNTRY_NAME=Brunei";
			((Dundas.Maps.WinControl.NamedElement)(shape122)).Name = "Brunei";
			// 
			// shape123
			// 
			shape123.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape123.EncodedShapeData")));
			// MV / Maldives, with nothing to escape.
			shape123.FieldData = "FIPS_CNTRY=MV&CNTRY_NAME=Maldives";
			((Dundas.Maps.WinControl.NamedElement)(shape123)).Name = "Maldives";
			// 
			// shape124
			// 
			shape124.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape124.EncodedShapeData")));
			// "Equatorial Guinea" escapes one space, 17 characters becoming 23.
			shape124.FieldData = "FIPS_CNTRY=EK&CNTRY_NAME=Equatorial_x0020_Guinea";
			((Dundas.Maps.WinControl.NamedElement)(shape124)).Name = "Equatorial Guinea";
			// 
			// shape125
			// 
			shape125.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape125.EncodedShapeData")));
			// UG / Uganda, with nothing to escape.
			shape125.FieldData = "FIPS_CNTRY=UG&CNTRY_NAME=Uganda";
			((Dundas.Maps.WinControl.NamedElement)(shape125)).Name = "Uganda";
			// 
			// shape126
			// 
			shape126.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape126.EncodedShapeData")));
			// SN / Singapore. The plain name matches Name.
			shape126.FieldData = "FIPS_CNTRY=SN&CNTRY_NAME=Singapore";
			((Dundas.Maps.WinControl.NamedElement)(shape126)).Name = "Singapore";
			// 
			// shape127
			// 
			shape127.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape127.EncodedShapeData")));
			// The space in "Howland I." is escaped and the period is left literal.
			shape127.FieldData = "FIPS_CNTRY=HQ&CNTRY_NAME=Howland_x0020_I.";
			((Dundas.Maps.WinControl.NamedElement)(shape127)).Name = "Howland I.";
			// 
			// shape128
			// 
			shape128.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape128.EncodedShapeData")));
			// "Sao Tome & Principe" escapes three spaces and the ampersand, so 19 characters grow
			// by 24 to 43.
			shape128.FieldData = "FIPS_CNTRY=TP&CNTRY_NAME=Sao_x0020_Tome_x0020__x0026__x0020_Principe";
			((Dundas.Maps.WinControl.NamedElement)(shape128)).Name = "Sao Tome & Principe";
			// 
			// shape129
			// 
			shape129.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape129.EncodedShapeData")));
			// "Baker I." escapes its space and keeps the period.
			shape129.FieldData = "FIPS_CNTRY=FQ&CNTRY_NAME=Baker_x0020_I.";
			((Dundas.Maps.WinControl.NamedElement)(shape129)).Name = "Baker I.";
			// 
			// shape130
			// 
			shape130.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape130.EncodedShapeData")));
			// KE / Kenya, with nothing to escape.
			shape130.FieldData = "FIPS_CNTRY=KE&CNTRY_NAME=Kenya";
			((Dundas.Maps.WinControl.NamedElement)(shape130)).Name = "Kenya";
			// 
			// shape131
			// 
			shape131.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape131.EncodedShapeData")));
			// "Jarvis I." escapes one space, 9 characters becoming 15.
			shape131.FieldData = "FIPS_CNTRY=DQ&CNTRY_NAME=Jarvis_x0020_I.";
			((Dundas.Maps.WinControl.NamedElement)(shape131)).Name = "Jarvis I.";
			// 
			// shape132
			// 
			shape132.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape132.EncodedShapeData")));
			// NR / Nauru. The plain name matches in both places.
			shape132.FieldData = "FIPS_CNTRY=NR&CNTRY_NAME=Nauru";
			((Dundas.Maps.WinControl.NamedElement)(shape132)).Name = "Nauru";
			// 
			// shape133
			// 
			shape133.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape133.EncodedShapeData")));
			// GB / Gabon. The code is stored literally and is not derived from the name.
			shape133.FieldData = "FIPS_CNTRY=GB&CNTRY_NAME=Gabon";
			((Dundas.Maps.WinControl.NamedElement)(shape133)).Name = "Gabon";
			// 
			// shape134
			// 
			shape134.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape134.EncodedShapeData")));
			// EC / Ecuador, with nothing to escape.
			shape134.FieldData = "FIPS_CNTRY=EC&CNTRY_NAME=Ecuador";
			((Dundas.Maps.WinControl.NamedElement)(shape134)).Name = "Ecuador";
			// 
			// shape135
			// 
			shape135.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape135.EncodedShapeData")));
			// RW / Rwanda. The plain name matches Name.
			shape135.FieldData = "FIPS_CNTRY=RW&CNTRY_NAME=Rwanda";
			((Dundas.Maps.WinControl.NamedElement)(shape135)).Name = "Rwanda";
			// 
			// shape136
			// 
			shape136.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape136.EncodedShapeData")));
			// BY / Burundi, with nothing to escape.
			shape136.FieldData = "FIPS_CNTRY=BY&CNTRY_NAME=Burundi";
			((Dundas.Maps.WinControl.NamedElement)(shape136)).Name = "Burundi";
			// 
			// shape137
			// 
			shape137.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape137.EncodedShapeData")));
			// CF / Congo. This plain name differs from the "Congo, DRC" entry further down, so the
			// two Name values stay distinct.
			shape137.FieldData = "FIPS_CNTRY=CF&CNTRY_NAME=Congo";
			((Dundas.Maps.WinControl.NamedElement)(shape137)).Name = "Congo";
			// 
			// shape138
			// 
			shape138.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape138.EncodedShapeData")));
			// TV / Tuvalu, with nothing to escape.
			shape138.FieldData = "FIPS_CNTRY=TV&CNTRY_NAME=Tuvalu";
			((Dundas.Maps.WinControl.NamedElement)(shape138)).Name = "Tuvalu";
			// 
			// shape139
			// 
			shape139.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape139.EncodedShapeData")));
			// TZ / Tanzania. The plain name matches in both places.
			shape139.FieldData = "FIPS_CNTRY=TZ&CNTRY_NAME=Tanzania";
			((Dundas.Maps.WinControl.NamedElement)(shape139)).Name = "Tanzania";
			// 
			// shape140
			// 
			shape140.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape140.EncodedShapeData")));
			// Three spaces are escaped in "British Indian Ocean Territory", 30 characters growing
			// by 18 to 48.
			shape140.FieldData = "FIPS_CNTRY=IO&CNTRY_NAME=British_x0020_Indian_x0020_Ocean_x0020_Territory";
			((Dundas.Maps.WinControl.NamedElement)(shape140)).Name = "British Indian Ocean Territory";
			// 
			// shape141
			// 
			shape141.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape141.EncodedShapeData")));
			// The space in "Solomon Is." is escaped and the period is kept.
			shape141.FieldData = "FIPS_CNTRY=BP&CNTRY_NAME=Solomon_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape141)).Name = "Solomon Is.";
			// 
			// shape142
			// 
			shape142.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape142.EncodedShapeData")));
			// "East Timor" escapes one space, going from 10 characters to 16.
			shape142.FieldData = "FIPS_CNTRY=TM&CNTRY_NAME=East_x0020_Timor";
			((Dundas.Maps.WinControl.NamedElement)(shape142)).Name = "East Timor";
			// 
			// shape143
			// 
			shape143.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape143.EncodedShapeData")));
			// TL / Tokelau, with nothing to escape.
			shape143.FieldData = "FIPS_CNTRY=TL&CNTRY_NAME=Tokelau";
			((Dundas.Maps.WinControl.NamedElement)(shape143)).Name = "Tokelau";
			// 
			// shape144
			// 
			shape144.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape144.EncodedShapeData")));
			// SE / Seychelles. The code is a literal.
			shape144.FieldData = "FIPS_CNTRY=SE&CNTRY_NAME=Seychelles";
			((Dundas.Maps.WinControl.NamedElement)(shape144)).Name = "Seychelles";
			// 
			// shape145
			// 
			shape145.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape145.EncodedShapeData")));
			// "Christmas I." escapes its space; the period stays literal.
			shape145.FieldData = "FIPS_CNTRY=KT&CNTRY_NAME=Christmas_x0020_I.";
			((Dundas.Maps.WinControl.NamedElement)(shape145)).Name = "Christmas I.";
			// 
			// shape146
			// 
			shape146.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape146.EncodedShapeData")));
			// "Glorioso Is." escapes one space, 12 characters becoming 18.
			shape146.FieldData = "FIPS_CNTRY=GO&CNTRY_NAME=Glorioso_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape146)).Name = "Glorioso Is.";
			// 
			// shape147
			// 
			shape147.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape147.EncodedShapeData")));
			// CN / Comoros, with nothing to escape.
			shape147.FieldData = "FIPS_CNTRY=CN&CNTRY_NAME=Comoros";
			((Dundas.Maps.WinControl.NamedElement)(shape147)).Name = "Comoros";
			// 
			// shape148
			// 
			shape148.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape148.EncodedShapeData")));
			// The space in "Cocos Is." is escaped and the period is kept.
			shape148.FieldData = "FIPS_CNTRY=CK&CNTRY_NAME=Cocos_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape148)).Name = "Cocos Is.";
			// 
			// shape149
			// 
			shape149.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape149.EncodedShapeData")));
			// MI / Malawi. The plain name matches Name.
			shape149.FieldData = "FIPS_CNTRY=MI&CNTRY_NAME=Malawi";
			((Dundas.Maps.WinControl.NamedElement)(shape149)).Name = "Malawi";
			// 
			// shape150
			// 
			shape150.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape150.EncodedShapeData")));
			// WS / Samoa. This plain name is distinct from "American Samoa" below.
			shape150.FieldData = "FIPS_CNTRY=WS&CNTRY_NAME=Samoa";
			((Dundas.Maps.WinControl.NamedElement)(shape150)).Name = "Samoa";
			// 
			// shape151
			// 
			shape151.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape151.EncodedShapeData")));
			// ZA / Zambia, with nothing to escape.
			shape151.FieldData = "FIPS_CNTRY=ZA&CNTRY_NAME=Zambia";
			((Dundas.Maps.WinControl.NamedElement)(shape151)).Name = "Zambia";
			// 
			// shape152
			// 
			shape152.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape152.EncodedShapeData")));
			// NH / Vanuatu. The code is stored as given.
			shape152.FieldData = "FIPS_CNTRY=NH&CNTRY_NAME=Vanuatu";
			((Dundas.Maps.WinControl.NamedElement)(shape152)).Name = "Vanuatu";
			// 
			// shape153
			// 
			shape153.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape153.EncodedShapeData")));
			// "Wallis & Futuna" escapes two spaces and the ampersand, 15 characters becoming 33.
			shape153.FieldData = "FIPS_CNTRY=WF&CNTRY_NAME=Wallis_x0020__x0026__x0020_Futuna";
			((Dundas.Maps.WinControl.NamedElement)(shape153)).Name = "Wallis & Futuna";
			// 
			// shape154
			// 
			shape154.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape154.EncodedShapeData")));
			// "American Samoa" escapes one space, going from 14 characters to 20.
			shape154.FieldData = "FIPS_CNTRY=AQ&CNTRY_NAME=American_x0020_Samoa";
			((Dundas.Maps.WinControl.NamedElement)(shape154)).Name = "American Samoa";
			// 
			// shape155
			// 
			shape155.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape155.EncodedShapeData")));
			// AS / Australia, with nothing to escape.
			shape155.FieldData = "FIPS_CNTRY=AS&CNTRY_NAME=Australia";
			((Dundas.Maps.WinControl.NamedElement)(shape155)).Name = "Australia";
			// 
			// shape156
			// 
			shape156.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape156.EncodedShapeData")));
			// "St. Helena" escapes only the space and keeps the period after "St".
			shape156.FieldData = "FIPS_CNTRY=SH&CNTRY_NAME=St._x0020_Helena";
			((Dundas.Maps.WinControl.NamedElement)(shape156)).Name = "St. Helena";
			// 
			// shape157
			// 
			shape157.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape157.EncodedShapeData")));
			// ZI / Zimbabwe. The plain name matches in both places.
			shape157.FieldData = "FIPS_CNTRY=ZI&CNTRY_NAME=Zimbabwe";
			((Dundas.Maps.WinControl.NamedElement)(shape157)).Name = "Zimbabwe";
			// 
			// shape158
			// 
			shape158.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape158.EncodedShapeData")));
			// Three spaces are escaped in "Juan De Nova I.", 15 characters growing to 33.
			shape158.FieldData = "FIPS_CNTRY=JU&CNTRY_NAME=Juan_x0020_De_x0020_Nova_x0020_I.";
			((Dundas.Maps.WinControl.NamedElement)(shape158)).Name = "Juan De Nova I.";
			// 
			// shape159
			// 
			shape159.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape159.EncodedShapeData")));
			// "French Polynesia" escapes one space, 16 characters becoming 22.
			shape159.FieldData = "FIPS_CNTRY=FP&CNTRY_NAME=French_x0020_Polynesia";
			((Dundas.Maps.WinControl.NamedElement)(shape159)).Name = "French Polynesia";
			// 
			// shape160
			// 
			shape160.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape160.EncodedShapeData")));
			// The space in "Cook Is." is escaped and the period is kept.
			shape160.FieldData = "FIPS_CNTRY=CW&CNTRY_NAME=Cook_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape160)).Name = "Cook Is.";
			// 
			// shape161
			// 
			shape161.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape161.EncodedShapeData")));
			// NE / Niue, with nothing to escape.
			shape161.FieldData = "FIPS_CNTRY=NE&CNTRY_NAME=Niue";
			((Dundas.Maps.WinControl.NamedElement)(shape161)).Name = "Niue";
			// 
			// shape162
			// 
			shape162.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape162.EncodedShapeData")));
			// MP / Mauritius. The code is a literal.
			shape162.FieldData = "FIPS_CNTRY=MP&CNTRY_NAME=Mauritius";
			((Dundas.Maps.WinControl.NamedElement)(shape162)).Name = "Mauritius";
			// 
			// shape163
			// 
			shape163.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape163.EncodedShapeData")));
			// RE / Reunion is spelled without accents, so nothing needs escaping.
			shape163.FieldData = "FIPS_CNTRY=RE&CNTRY_NAME=Reunion";
			((Dundas.Maps.WinControl.NamedElement)(shape163)).Name = "Reunion";
			// 
			// shape164
			// 
			shape164.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape164.EncodedShapeData")));
			// WA / Namibia. The code shares no letters with the name and has to come from data.
			shape164.FieldData = "FIPS_CNTRY=WA&CNTRY_NAME=Namibia";
			((Dundas.Maps.WinControl.NamedElement)(shape164)).Name = "Namibia";
			// 
			// shape165
			// 
			shape165.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape165.EncodedShapeData")));
			// "New Caledonia" escapes one space, going from 13 characters to 19.
			shape165.FieldData = "FIPS_CNTRY=NC&CNTRY_NAME=New_x0020_Caledonia";
			((Dundas.Maps.WinControl.NamedElement)(shape165)).Name = "New Caledonia";
			// 
			// shape166
			// 
			shape166.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape166.EncodedShapeData")));
			// PA / Paraguay, with nothing to escape.
			shape166.FieldData = "FIPS_CNTRY=PA&CNTRY_NAME=Paraguay";
			((Dundas.Maps.WinControl.NamedElement)(shape166)).Name = "Paraguay";
			// 
			// shape167
			// 
			shape167.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape167.EncodedShapeData")));
			// BC / Botswana. The plain name matches Name.
			shape167.FieldData = "FIPS_CNTRY=BC&CNTRY_NAME=Botswana";
			((Dundas.Maps.WinControl.NamedElement)(shape167)).Name = "Botswana";
			// 
			// shape168
			// 
			shape168.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape168.EncodedShapeData")));
			// "Pitcairn Is." escapes its space and keeps the period.
			shape168.FieldData = "FIPS_CNTRY=PC&CNTRY_NAME=Pitcairn_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape168)).Name = "Pitcairn Is.";
			// 
			// shape169
			// 
			shape169.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape169.EncodedShapeData")));
			// AR / Argentina, with nothing to escape.
			shape169.FieldData = "FIPS_CNTRY=AR&CNTRY_NAME=Argentina";
			((Dundas.Maps.WinControl.NamedElement)(shape169)).Name = "Argentina";
			// 
			// shape170
			// 
			shape170.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape170.EncodedShapeData")));
			// WZ / Swaziland. The plain name matches in both places.
			shape170.FieldData = "FIPS_CNTRY=WZ&CNTRY_NAME=Swaziland";
			((Dundas.Maps.WinControl.NamedElement)(shape170)).Name = "Swaziland";
			// 
			// shape171
			// 
			shape171.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape171.EncodedShapeData")));
			// "Norfolk I." escapes one space, 10 characters becoming 16.
			shape171.FieldData = "FIPS_CNTRY=NF&CNTRY_NAME=Norfolk_x0020_I.";
			((Dundas.Maps.WinControl.NamedElement)(shape171)).Name = "Norfolk I.";
			// 
			// shape172
			// 
			shape172.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape172.EncodedShapeData")));
			// "South Africa" escapes one space, giving 18 characters against 12.
			shape172.FieldData = "FIPS_CNTRY=SF&CNTRY_NAME=South_x0020_Africa";
			((Dundas.Maps.WinControl.NamedElement)(shape172)).Name = "South Africa";
			// 
			// shape173
			// 
			shape173.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape173.EncodedShapeData")));
			// LT / Lesotho, with nothing to escape.
			shape173.FieldData = "FIPS_CNTRY=LT&CNTRY_NAME=Lesotho";
			((Dundas.Maps.WinControl.NamedElement)(shape173)).Name = "Lesotho";
			// 
			// shape174
			// 
			shape174.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape174.EncodedShapeData")));
			// UY / Uruguay. The plain name matches Name.
			shape174.FieldData = "FIPS_CNTRY=UY&CNTRY_NAME=Uruguay";
			((Dundas.Maps.WinControl.NamedElement)(shape174)).Name = "Uruguay";
			// 
			// shape175
			// 
			shape175.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape175.EncodedShapeData")));
			// "New Zealand" escapes one space, going from 11 characters to 17.
			shape175.FieldData = "FIPS_CNTRY=NZ&CNTRY_NAME=New_x0020_Zealand";
			((Dundas.Maps.WinControl.NamedElement)(shape175)).Name = "New Zealand";
			// 
			// shape176
			// 
			shape176.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape176.EncodedShapeData")));
			// "French Southern & Antarctic Lands" escapes four spaces and the ampersand, so 33
			// characters grow by 30 to 63.
			shape176.FieldData = "FIPS_CNTRY=FS&CNTRY_NAME=French_x0020_Southern_x0020__x0026__x0020_Antarctic_x0020_Lands";
			((Dundas.Maps.WinControl.NamedElement)(shape176)).Name = "French Southern & Antarctic Lands";
			// 
			// shape177
			// 
			shape177.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape177.EncodedShapeData")));
			// The space in "Falkland Is." is escaped and the period is kept.
			shape177.FieldData = "FIPS_CNTRY=FK&CNTRY_NAME=Falkland_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape177)).Name = "Falkland Is.";
			// 
			// shape178
			// 
			shape178.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape178.EncodedShapeData")));
			// "Heard I. & McDonald Is." escapes four spaces and the ampersand. Its three periods
			// stay literal, and 23 characters become 53.
			shape178.FieldData = "FIPS_CNTRY=HM&CNTRY_NAME=Heard_x0020_I._x0020__x0026__x0020_McDonald_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape178)).Name = "Heard I. & McDonald Is.";
			// 
			// shape179
			// 
			shape179.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape179.EncodedShapeData")));
			// The longest value here: six spaces and one ampersand escaped. The 38-character name
			// grows by 42 to 80, while Name keeps the 38-character form.
			shape179.FieldData = "FIPS_CNTRY=SX&CNTRY_NAME=South_x0020_Georgia_x0020__x0026__x0020_the_x0020_South_x0020_Sandwich_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape179)).Name = "South Georgia & the South Sandwich Is.";
			// 
			// shape180
			// 
			shape180.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape180.EncodedShapeData")));
			// "Bouvet I." escapes its space and keeps the period.
			shape180.FieldData = "FIPS_CNTRY=BV&CNTRY_NAME=Bouvet_x0020_I.";
			((Dundas.Maps.WinControl.NamedElement)(shape180)).Name = "Bouvet I.";
			// 
			// shape181
			// 
			shape181.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape181.EncodedShapeData")));
			// AY / Antarctica, with nothing to escape.
			shape181.FieldData = "FIPS_CNTRY=AY&CNTRY_NAME=Antarctica";
			((Dundas.Maps.WinControl.NamedElement)(shape181)).Name = "Antarctica";
			// 
			// shape182
			// 
			shape182.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape182.EncodedShapeData")));
			// KZ / Kazakhstan. The plain name matches in both places.
			shape182.FieldData = "FIPS_CNTRY=KZ&CNTRY_NAME=Kazakhstan";
			((Dundas.Maps.WinControl.NamedElement)(shape182)).Name = "Kazakhstan";
			// 
			// shape183
			// 
			shape183.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape183.EncodedShapeData")));
			// GG / Georgia. This plain name is distinct from the "South Georgia..." entry above.
			shape183.FieldData = "FIPS_CNTRY=GG&CNTRY_NAME=Georgia";
			((Dundas.Maps.WinControl.NamedElement)(shape183)).Name = "Georgia";
			// 
			// shape184
			// 
			shape184.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape184.EncodedShapeData")));
			// "Vatican City" escapes one space, 12 characters becoming 18.
			shape184.FieldData = "FIPS_CNTRY=VT&CNTRY_NAME=Vatican_x0020_City";
			((Dundas.Maps.WinControl.NamedElement)(shape184)).Name = "Vatican City";
			// 
			// shape185
			// 
			shape185.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape185.EncodedShapeData")));
			// AM / Armenia, with nothing to escape.
			shape185.FieldData = "FIPS_CNTRY=AM&CNTRY_NAME=Armenia";
			((Dundas.Maps.WinControl.NamedElement)(shape185)).Name = "Armenia";
			// 
			// shape186
			// 
			shape186.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape186.EncodedShapeData")));
			// IR / Iran. The plain name matches Name.
			shape186.FieldData = "FIPS_CNTRY=IR&CNTRY_NAME=Iran";
			((Dundas.Maps.WinControl.NamedElement)(shape186)).Name = "Iran";
			// 
			// shape187
			// 
			shape187.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape187.EncodedShapeData")));
			// BA / Bahrain, with nothing to escape.
			shape187.FieldData = "FIPS_CNTRY=BA&CNTRY_NAME=Bahrain";
			((Dundas.Maps.WinControl.NamedElement)(shape187)).Name = "Bahrain";
			// 
			// shape188
			// 
			shape188.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape188.EncodedShapeData")));
			// QA / Qatar. The code is a literal.
			shape188.FieldData = "FIPS_CNTRY=QA&CNTRY_NAME=Qatar";
			((Dundas.Maps.WinControl.NamedElement)(shape188)).Name = "Qatar";
			// 
			// shape189
			// 
			shape189.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape189.EncodedShapeData")));
			// NL / Netherlands. This plain name is distinct from "Netherlands Antilles" above.
			shape189.FieldData = "FIPS_CNTRY=NL&CNTRY_NAME=Netherlands";
			((Dundas.Maps.WinControl.NamedElement)(shape189)).Name = "Netherlands";
			// 
			// shape190
			// 
			shape190.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape190.EncodedShapeData")));
			// BE / Belgium, with nothing to escape.
			shape190.FieldData = "FIPS_CNTRY=BE&CNTRY_NAME=Belgium";
			((Dundas.Maps.WinControl.NamedElement)(shape190)).Name = "Belgium";
			// 
			// shape191
			// 
			shape191.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape191.EncodedShapeData")));
			// The apostrophe is escaped as _x0027_ along with one space as _x0020_. In Name, the
			// C# literal \' is just the same apostrophe, so both values spell the same 12
			// characters.
			shape191.FieldData = "FIPS_CNTRY=IV&CNTRY_NAME=Cote_x0020_d_x0027_Ivory";
			((Dundas.Maps.WinControl.NamedElement)(shape191)).Name = "Cote d\'Ivory";
			// 
			// shape192
			// 
			shape192.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape192.EncodedShapeData")));
			// MX / Mexico, with nothing to escape.
			shape192.FieldData = "FIPS_CNTRY=MX&CNTRY_NAME=Mexico";
			((Dundas.Maps.WinControl.NamedElement)(shape192)).Name = "Mexico";
			// 
			// shape193
			// 
			shape193.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape193.EncodedShapeData")));
			// TN / Tonga. The plain name matches in both places.
			shape193.FieldData = "FIPS_CNTRY=TN&CNTRY_NAME=Tonga";
			((Dundas.Maps.WinControl.NamedElement)(shape193)).Name = "Tonga";
			// 
			// shape194
			// 
			shape194.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape194.EncodedShapeData")));
			// "United States" escapes one space, going from 13 characters to 19.
			shape194.FieldData = "FIPS_CNTRY=US&CNTRY_NAME=United_x0020_States";
			((Dundas.Maps.WinControl.NamedElement)(shape194)).Name = "United States";
			// 
			// shape195
			// 
			shape195.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape195.EncodedShapeData")));
			// "St. Pierre & Miquelon" escapes three spaces and the ampersand, 21 characters
			// becoming 45.
			shape195.FieldData = "FIPS_CNTRY=SB&CNTRY_NAME=St._x0020_Pierre_x0020__x0026__x0020_Miquelon";
			((Dundas.Maps.WinControl.NamedElement)(shape195)).Name = "St. Pierre & Miquelon";
			// 
			// shape196
			// 
			shape196.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape196.EncodedShapeData")));
			// BD / Bermuda, with nothing to escape.
			shape196.FieldData = "FIPS_CNTRY=BD&CNTRY_NAME=Bermuda";
			((Dundas.Maps.WinControl.NamedElement)(shape196)).Name = "Bermuda";
			// 
			// shape197
			// 
			shape197.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape197.EncodedShapeData")));
			// CI / Chile. The code is stored as given.
			shape197.FieldData = "FIPS_CNTRY=CI&CNTRY_NAME=Chile";
			((Dundas.Maps.WinControl.NamedElement)(shape197)).Name = "Chile";
			// 
			// shape198
			// 
			shape198.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape198.EncodedShapeData")));
			// CA / Canada. The plain name matches Name.
			shape198.FieldData = "FIPS_CNTRY=CA&CNTRY_NAME=Canada";
			((Dundas.Maps.WinControl.NamedElement)(shape198)).Name = "Canada";
			// 
			// shape199
			// 
			shape199.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape199.EncodedShapeData")));
			// DO / Dominica. This is distinct from "Dominican Republic" above.
			shape199.FieldData = "FIPS_CNTRY=DO&CNTRY_NAME=Dominica";
			((Dundas.Maps.WinControl.NamedElement)(shape199)).Name = "Dominica";
			// 
			// shape200
			// 
			shape200.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape200.EncodedShapeData")));
			// VE / Venezuela, with nothing to escape.
			shape200.FieldData = "FIPS_CNTRY=VE&CNTRY_NAME=Venezuela";
			((Dundas.Maps.WinControl.NamedElement)(shape200)).Name = "Venezuela";
			// 
			// shape201
			// 
			shape201.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape201.EncodedShapeData")));
			// PE / Peru. The plain name matches in both places.
			shape201.FieldData = "FIPS_CNTRY=PE&CNTRY_NAME=Peru";
			((Dundas.Maps.WinControl.NamedElement)(shape201)).Name = "Peru";
			// 
			// shape202
			// 
			shape202.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape202.EncodedShapeData")));
			// BL / Bolivia, with nothing to escape.
			shape202.FieldData = "FIPS_CNTRY=BL&CNTRY_NAME=Bolivia";
			((Dundas.Maps.WinControl.NamedElement)(shape202)).Name = "Bolivia";
			// 
			// shape203
			// 
			shape203.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape203.EncodedShapeData")));
			// BR / Brazil. The code is a literal.
			shape203.FieldData = "FIPS_CNTRY=BR&CNTRY_NAME=Brazil";
			((Dundas.Maps.WinControl.NamedElement)(shape203)).Name = "Brazil";
			// 
			// shape204
			// 
			shape204.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape204.EncodedShapeData")));
			// "Virgin Is." escapes one space. It is a separate Name from "British Virgin Is."
			// above.
			shape204.FieldData = "FIPS_CNTRY=VQ&CNTRY_NAME=Virgin_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape204)).Name = "Virgin Is.";
			// 
			// shape205
			// 
			shape205.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape205.EncodedShapeData")));
			// BH / Belize, with nothing to escape.
			shape205.FieldData = "FIPS_CNTRY=BH&CNTRY_NAME=Belize";
			((Dundas.Maps.WinControl.NamedElement)(shape205)).Name = "Belize";
			// 
			// shape206
			// 
			shape206.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape206.EncodedShapeData")));
			// HO / Honduras. The plain name matches Name.
			shape206.FieldData = "FIPS_CNTRY=HO&CNTRY_NAME=Honduras";
			((Dundas.Maps.WinControl.NamedElement)(shape206)).Name = "Honduras";
			// 
			// shape207
			// 
			shape207.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape207.EncodedShapeData")));
			// GT / Guatemala, with nothing to escape.
			shape207.FieldData = "FIPS_CNTRY=GT&CNTRY_NAME=Guatemala";
			((Dundas.Maps.WinControl.NamedElement)(shape207)).Name = "Guatemala";
			// 
			// shape208
			// 
			shape208.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape208.EncodedShapeData")));
			// "Costa Rica" escapes one space, 10 characters becoming 16.
			shape208.FieldData = "FIPS_CNTRY=CS&CNTRY_NAME=Costa_x0020_Rica";
			((Dundas.Maps.WinControl.NamedElement)(shape208)).Name = "Costa Rica";
			// 
			// shape209
			// 
			shape209.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape209.EncodedShapeData")));
			// PM / Panama. The plain name matches in both places.
			shape209.FieldData = "FIPS_CNTRY=PM&CNTRY_NAME=Panama";
			((Dundas.Maps.WinControl.NamedElement)(shape209)).Name = "Panama";
			// 
			// shape210
			// 
			shape210.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape210.EncodedShapeData")));
			// CO / Colombia, with nothing to escape.
			shape210.FieldData = "FIPS_CNTRY=CO&CNTRY_NAME=Colombia";
			((Dundas.Maps.WinControl.NamedElement)(shape210)).Name = "Colombia";
			// 
			// shape211
			// 
			shape211.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape211.EncodedShapeData")));
			// JM / Jamaica. The code is stored as given.
			shape211.FieldData = "FIPS_CNTRY=JM&CNTRY_NAME=Jamaica";
			((Dundas.Maps.WinControl.NamedElement)(shape211)).Name = "Jamaica";
			// 
			// shape212
			// 
			shape212.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape212.EncodedShapeData")));
			// HA / Haiti, with nothing to escape.
			shape212.FieldData = "FIPS_CNTRY=HA&CNTRY_NAME=Haiti";
			((Dundas.Maps.WinControl.NamedElement)(shape212)).Name = "Haiti";
			// 
			// shape213
			// 
			shape213.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape213.EncodedShapeData")));
			// CU / Cuba. The plain name matches Name.
			shape213.FieldData = "FIPS_CNTRY=CU&CNTRY_NAME=Cuba";
			((Dundas.Maps.WinControl.NamedElement)(shape213)).Name = "Cuba";
			// 
			// shape214
			// 
			shape214.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape214.EncodedShapeData")));
			// "Turks & Caicos Is." escapes three spaces and the ampersand, 18 characters growing
			// to 42.
			shape214.FieldData = "FIPS_CNTRY=TK&CNTRY_NAME=Turks_x0020__x0026__x0020_Caicos_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape214)).Name = "Turks & Caicos Is.";
			// 
			// shape215
			// 
			shape215.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape215.EncodedShapeData")));
			// FJ / Fiji, with nothing to escape.
			shape215.FieldData = "FIPS_CNTRY=FJ&CNTRY_NAME=Fiji";
			((Dundas.Maps.WinControl.NamedElement)(shape215)).Name = "Fiji";
			// 
			// shape216
			// 
			shape216.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape216.EncodedShapeData")));
			// KR / Kiribati. The code letters are unrelated to the name.
			shape216.FieldData = "FIPS_CNTRY=KR&CNTRY_NAME=Kiribati";
			((Dundas.Maps.WinControl.NamedElement)(shape216)).Name = "Kiribati";
			// 
			// shape217
			// 
			shape217.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape217.EncodedShapeData")));
			// The space in "Marshall Is." is escaped and the period is kept.
			shape217.FieldData = "FIPS_CNTRY=RM&CNTRY_NAME=Marshall_x0020_Is.";
			((Dundas.Maps.WinControl.NamedElement)(shape217)).Name = "Marshall Is.";
			// 
			// shape218
			// 
			shape218.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape218.EncodedShapeData")));
			// "Papua New Guinea" escapes two spaces, 16 characters becoming 28.
			shape218.FieldData = "FIPS_CNTRY=PP&CNTRY_NAME=Papua_x0020_New_x0020_Guinea";
			((Dundas.Maps.WinControl.NamedElement)(shape218)).Name = "Papua New Guinea";
			// 
			// shape219
			// 
			shape219.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape219.EncodedShapeData")));
			// PS / Palau, with nothing to escape.
			shape219.FieldData = "FIPS_CNTRY=PS&CNTRY_NAME=Palau";
			((Dundas.Maps.WinControl.NamedElement)(shape219)).Name = "Palau";
			// 
			// shape220
			// 
			shape220.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape220.EncodedShapeData")));
			// CH / China. The plain name matches in both places.
			shape220.FieldData = "FIPS_CNTRY=CH&CNTRY_NAME=China";
			((Dundas.Maps.WinControl.NamedElement)(shape220)).Name = "China";
			// 
			// shape221
			// 
			shape221.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape221.EncodedShapeData")));
			// "South Korea" escapes one space, giving 17 characters against 11.
			shape221.FieldData = "FIPS_CNTRY=KS&CNTRY_NAME=South_x0020_Korea";
			((Dundas.Maps.WinControl.NamedElement)(shape221)).Name = "South Korea";
			// 
			// shape222
			// 
			shape222.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape222.EncodedShapeData")));
			// IN / India, with nothing to escape.
			shape222.FieldData = "FIPS_CNTRY=IN&CNTRY_NAME=India";
			((Dundas.Maps.WinControl.NamedElement)(shape222)).Name = "India";
			// 
			// shape223
			// 
			shape223.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape223.EncodedShapeData")));
			// MA / Madagascar. The code is a literal.
			shape223.FieldData = "FIPS_CNTRY=MA&CNTRY_NAME=Madagascar";
			((Dundas.Maps.WinControl.NamedElement)(shape223)).Name = "Madagascar";
			// 
			// shape224
			// 
			shape224.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape224.EncodedShapeData")));
			// MF / Mayotte, with nothing to escape.
			shape224.FieldData = "FIPS_CNTRY=MF&CNTRY_NAME=Mayotte";
			((Dundas.Maps.WinControl.NamedElement)(shape224)).Name = "Mayotte";
			// 
			// shape225
			// 
			shape225.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape225.EncodedShapeData")));
			// AO / Angola. The plain name matches Name.
			shape225.FieldData = "FIPS_CNTRY=AO&CNTRY_NAME=Angola";
			((Dundas.Maps.WinControl.NamedElement)(shape225)).Name = "Angola";
			// 
			// shape226
			// 
			shape226.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape226.EncodedShapeData")));
			// YM / Yemen, with nothing to escape.
			shape226.FieldData = "FIPS_CNTRY=YM&CNTRY_NAME=Yemen";
			((Dundas.Maps.WinControl.NamedElement)(shape226)).Name = "Yemen";
			// 
			// shape227
			// 
			shape227.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape227.EncodedShapeData")));
			// ID / Indonesia. The plain name matches in both places.
			shape227.FieldData = "FIPS_CNTRY=ID&CNTRY_NAME=Indonesia";
			((Dundas.Maps.WinControl.NamedElement)(shape227)).Name = "Indonesia";
			// 
			// shape228
			// 
			shape228.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape228.EncodedShapeData")));
			// TH / Thailand, with nothing to escape.
			shape228.FieldData = "FIPS_CNTRY=TH&CNTRY_NAME=Thailand";
			((Dundas.Maps.WinControl.NamedElement)(shape228)).Name = "Thailand";
			// 
			// shape229
			// 
			shape229.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape229.EncodedShapeData")));
			// MZ / Mozambique. The code is stored as given.
			shape229.FieldData = "FIPS_CNTRY=MZ&CNTRY_NAME=Mozambique";
			((Dundas.Maps.WinControl.NamedElement)(shape229)).Name = "Mozambique";
			// 
			// shape230
			// 
			shape230.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape230.EncodedShapeData")));
			// KU / Kuwait, with nothing to escape.
			shape230.FieldData = "FIPS_CNTRY=KU&CNTRY_NAME=Kuwait";
			((Dundas.Maps.WinControl.NamedElement)(shape230)).Name = "Kuwait";
			// 
			// shape231
			// 
			shape231.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape231.EncodedShapeData")));
			// GV / Guinea. This is distinct from "Equatorial Guinea", "Guinea-Bissau" and "Papua
			// New Guinea".
			shape231.FieldData = "FIPS_CNTRY=GV&CNTRY_NAME=Guinea";
			((Dundas.Maps.WinControl.NamedElement)(shape231)).Name = "Guinea";
			// 
			// shape232
			// 
			shape232.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape232.EncodedShapeData")));
			// "Central African Republic" escapes two spaces, 24 characters becoming 36.
			shape232.FieldData = "FIPS_CNTRY=CT&CNTRY_NAME=Central_x0020_African_x0020_Republic";
			((Dundas.Maps.WinControl.NamedElement)(shape232)).Name = "Central African Republic";
			// 
			// shape233
			// 
			shape233.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape233.EncodedShapeData")));
			// GH / Ghana, with nothing to escape.
			shape233.FieldData = "FIPS_CNTRY=GH&CNTRY_NAME=Ghana";
			((Dundas.Maps.WinControl.NamedElement)(shape233)).Name = "Ghana";
			// 
			// shape234
			// 
			shape234.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape234.EncodedShapeData")));
			// The comma is escaped as _x002C_ and the following space as _x0020_. The comma is not
			// a separator in this string, yet it is still encoded; the 10-character "Congo, DRC"
			// becomes 22.
			shape234.FieldData = "FIPS_CNTRY=CG&CNTRY_NAME=Congo_x002C__x0020_DRC";
			((Dundas.Maps.WinControl.NamedElement)(shape234)).Name = "Congo, DRC";
			// 
			// shape235
			// 
			shape235.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape235.EncodedShapeData")));
			// "United Arab Emirates" escapes two spaces, 20 characters growing to 32.
			shape235.FieldData = "FIPS_CNTRY=AE&CNTRY_NAME=United_x0020_Arab_x0020_Emirates";
			((Dundas.Maps.WinControl.NamedElement)(shape235)).Name = "United Arab Emirates";
			// 
			// shape236
			// 
			shape236.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape236.EncodedShapeData")));
			// The hyphen in "Guinea-Bissau" is left literal, so the name is stored unchanged at 13
			// characters in both places.
			shape236.FieldData = "FIPS_CNTRY=PU&CNTRY_NAME=Guinea-Bissau";
			((Dundas.Maps.WinControl.NamedElement)(shape236)).Name = "Guinea-Bissau";
			// 
			// shape237
			// 
			shape237.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape237.EncodedShapeData")));
			// JE / Jersey, with nothing to escape.
			shape237.FieldData = "FIPS_CNTRY=JE&CNTRY_NAME=Jersey";
			((Dundas.Maps.WinControl.NamedElement)(shape237)).Name = "Jersey";
			// 
			// shape238
			// 
			shape238.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape238.EncodedShapeData")));
			// PO / Portugal. The plain name matches Name.
			shape238.FieldData = "FIPS_CNTRY=PO&CNTRY_NAME=Portugal";
			((Dundas.Maps.WinControl.NamedElement)(shape238)).Name = "Portugal";
			// 
			// shape239
			// 
			shape239.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape239.EncodedShapeData")));
			// GR / Greece, with nothing to escape.
			shape239.FieldData = "FIPS_CNTRY=GR&CNTRY_NAME=Greece";
			((Dundas.Maps.WinControl.NamedElement)(shape239)).Name = "Greece";
			// 
			// shape240
			// 
			shape240.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape240.EncodedShapeData")));
			// TS / Tunisia. The code is a literal.
			shape240.FieldData = "FIPS_CNTRY=TS&CNTRY_NAME=Tunisia";
			((Dundas.Maps.WinControl.NamedElement)(shape240)).Name = "Tunisia";
			// 
			// shape241
			// 
			shape241.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape241.EncodedShapeData")));
			// MO / Morocco, with nothing to escape.
			shape241.FieldData = "FIPS_CNTRY=MO&CNTRY_NAME=Morocco";
			((Dundas.Maps.WinControl.NamedElement)(shape241)).Name = "Morocco";
			// 
			// shape242
			// 
			shape242.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape242.EncodedShapeData")));
			// "The Gambia" escapes one space and keeps the leading article, 10 characters becoming
			// 16.
			shape242.FieldData = "FIPS_CNTRY=GA&CNTRY_NAME=The_x0020_Gambia";
			((Dundas.Maps.WinControl.NamedElement)(shape242)).Name = "The Gambia";
			// 
			// shape243
			// 
			shape243.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape243.EncodedShapeData")));
			// VM / Vietnam. The plain name matches in both places.
			shape243.FieldData = "FIPS_CNTRY=VM&CNTRY_NAME=Vietnam";
			((Dundas.Maps.WinControl.NamedElement)(shape243)).Name = "Vietnam";
			// 
			// shape244
			// 
			shape244.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape244.EncodedShapeData")));
			// TU / Turkey, with nothing to escape.
			shape244.FieldData = "FIPS_CNTRY=TU&CNTRY_NAME=Turkey";
			((Dundas.Maps.WinControl.NamedElement)(shape244)).Name = "Turkey";
			// 
			// shape245
			// 
			shape245.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape245.EncodedShapeData")));
			// SY / Syria. The plain name matches Name.
			shape245.FieldData = "FIPS_CNTRY=SY&CNTRY_NAME=Syria";
			((Dundas.Maps.WinControl.NamedElement)(shape245)).Name = "Syria";
			// 
			// shape246
			// 
			shape246.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape246.EncodedShapeData")));
			// IS / Israel, with nothing to escape.
			shape246.FieldData = "FIPS_CNTRY=IS&CNTRY_NAME=Israel";
			((Dundas.Maps.WinControl.NamedElement)(shape246)).Name = "Israel";
			// 
			// shape247
			// 
			shape247.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape247.EncodedShapeData")));
			// "West Bank" escapes one space, going from 9 characters to 15.
			shape247.FieldData = "FIPS_CNTRY=WE&CNTRY_NAME=West_x0020_Bank";
			((Dundas.Maps.WinControl.NamedElement)(shape247)).Name = "West Bank";
			// 
			// shape248
			// 
			shape248.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape248.EncodedShapeData")));
			// EG / Egypt. The code is stored as given.
			shape248.FieldData = "FIPS_CNTRY=EG&CNTRY_NAME=Egypt";
			((Dundas.Maps.WinControl.NamedElement)(shape248)).Name = "Egypt";
			// 
			// shape249
			// 
			shape249.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape249.EncodedShapeData")));
			// SP / Spain, with nothing to escape.
			shape249.FieldData = "FIPS_CNTRY=SP&CNTRY_NAME=Spain";
			((Dundas.Maps.WinControl.NamedElement)(shape249)).Name = "Spain";
			// 
			// shape250
			// 
			shape250.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape250.EncodedShapeData")));
			// NO / Norway. The plain name matches in both places.
			shape250.FieldData = "FIPS_CNTRY=NO&CNTRY_NAME=Norway";
			((Dundas.Maps.WinControl.NamedElement)(shape250)).Name = "Norway";
			// 
			// shape251
			// 
			shape251.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape251.EncodedShapeData")));
			// SW / Sweden, with nothing to escape.
			shape251.FieldData = "FIPS_CNTRY=SW&CNTRY_NAME=Sweden";
			((Dundas.Maps.WinControl.NamedElement)(shape251)).Name = "Sweden";
			// 
			// shape252
			// 
			shape252.EncodedShapeData = ((System.IO.Stream)(resources.GetObject("shape252.EncodedShapeData")));
			// IT / Italy is the last shape configured. Its block finishes before the first Add
			// runs, so mapControl1 receives only fully configured shapes.
			shape252.FieldData = "FIPS_CNTRY=IT&CNTRY_NAME=Italy";
			((Dundas.Maps.WinControl.NamedElement)(shape252)).Name = "Italy";
			// All Add calls sit after every configuration block, so an exception while reading a
			// resource or casting it stops the method before any of the 252 shapes reaches the
			// collection. If mapControl1 is null, the first Add throws NullReferenceException
			// after all shapes are already built.
			this.mapControl1.Shapes.Add(shape1);
			// The adds follow variable numbering, not alphabetical order. On an empty Shapes
			// collection, shape2 ("Svalbard") lands at index 1.
			this.mapControl1.Shapes.Add(shape2);
			this.mapControl1.Shapes.Add(shape3);
			this.mapControl1.Shapes.Add(shape4);
			this.mapControl1.Shapes.Add(shape5);
			this.mapControl1.Shapes.Add(shape6);
			this.mapControl1.Shapes.Add(shape7);
			this.mapControl1.Shapes.Add(shape8);
			this.mapControl1.Shapes.Add(shape9);
			// shape10 ("United Kingdom") is the tenth add, at index 9 when Shapes started empty.
			this.mapControl1.Shapes.Add(shape10);
			this.mapControl1.Shapes.Add(shape11);
			this.mapControl1.Shapes.Add(shape12);
			this.mapControl1.Shapes.Add(shape13);
			this.mapControl1.Shapes.Add(shape14);
			this.mapControl1.Shapes.Add(shape15);
			this.mapControl1.Shapes.Add(shape16);
			this.mapControl1.Shapes.Add(shape17);
			this.mapControl1.Shapes.Add(shape18);
			this.mapControl1.Shapes.Add(shape19);
			// Twenty shapes are in after this call. shape20 ("Luxembourg") sits at index 19 on a
			// collection that started empty.
			this.mapControl1.Shapes.Add(shape20);
			this.mapControl1.Shapes.Add(shape21);
			this.mapControl1.Shapes.Add(shape22);
			this.mapControl1.Shapes.Add(shape23);
			this.mapControl1.Shapes.Add(shape24);
			// shape25 ("Hungary") is at index 24 when counted from an empty collection.
			this.mapControl1.Shapes.Add(shape25);
			this.mapControl1.Shapes.Add(shape26);
			this.mapControl1.Shapes.Add(shape27);
			this.mapControl1.Shapes.Add(shape28);
			this.mapControl1.Shapes.Add(shape29);
			this.mapControl1.Shapes.Add(shape30);
			this.mapControl1.Shapes.Add(shape31);
			this.mapControl1.Shapes.Add(shape32);
			// shape33 is added under the plain Name "Bosnia & Herzegovina", not the escaped
			// FieldData spelling.
			this.mapControl1.Shapes.Add(shape33);
			this.mapControl1.Shapes.Add(shape34);
			this.mapControl1.Shapes.Add(shape35);
			this.mapControl1.Shapes.Add(shape36);
			this.mapControl1.Shapes.Add(shape37);
			this.mapControl1.Shapes.Add(shape38);
			this.mapControl1.Shapes.Add(shape39);
			this.mapControl1.Shapes.Add(shape40);
			this.mapControl1.Shapes.Add(shape41);
			this.mapControl1.Shapes.Add(shape42);
			this.mapControl1.Shapes.Add(shape43);
			this.mapControl1.Shapes.Add(shape44);
			this.mapControl1.Shapes.Add(shape45);
			this.mapControl1.Shapes.Add(shape46);
			this.mapControl1.Shapes.Add(shape47);
			this.mapControl1.Shapes.Add(shape48);
			this.mapControl1.Shapes.Add(shape49);
			// The fiftieth add: shape50 ("Afghanistan") at index 49 when counted from an empty
			// collection.
			this.mapControl1.Shapes.Add(shape50);
			this.mapControl1.Shapes.Add(shape51);
			this.mapControl1.Shapes.Add(shape52);
			this.mapControl1.Shapes.Add(shape53);
			this.mapControl1.Shapes.Add(shape54);
			this.mapControl1.Shapes.Add(shape55);
			this.mapControl1.Shapes.Add(shape56);
			this.mapControl1.Shapes.Add(shape57);
			this.mapControl1.Shapes.Add(shape58);
			this.mapControl1.Shapes.Add(shape59);
			this.mapControl1.Shapes.Add(shape60);
			this.mapControl1.Shapes.Add(shape61);
			this.mapControl1.Shapes.Add(shape62);
			this.mapControl1.Shapes.Add(shape63);
			this.mapControl1.Shapes.Add(shape64);
			this.mapControl1.Shapes.Add(shape65);
			this.mapControl1.Shapes.Add(shape66);
			this.mapControl1.Shapes.Add(shape67);
			this.mapControl1.Shapes.Add(shape68);
			this.mapControl1.Shapes.Add(shape69);
			this.mapControl1.Shapes.Add(shape70);
			this.mapControl1.Shapes.Add(shape71);
			this.mapControl1.Shapes.Add(shape72);
			this.mapControl1.Shapes.Add(shape73);
			this.mapControl1.Shapes.Add(shape74);
			// shape75 ("Puerto Rico") lands at index 74 on an empty start.
			this.mapControl1.Shapes.Add(shape75);
			this.mapControl1.Shapes.Add(shape76);
			this.mapControl1.Shapes.Add(shape77);
			this.mapControl1.Shapes.Add(shape78);
			this.mapControl1.Shapes.Add(shape79);
			this.mapControl1.Shapes.Add(shape80);
			this.mapControl1.Shapes.Add(shape81);
			this.mapControl1.Shapes.Add(shape82);
			this.mapControl1.Shapes.Add(shape83);
			this.mapControl1.Shapes.Add(shape84);
			this.mapControl1.Shapes.Add(shape85);
			this.mapControl1.Shapes.Add(shape86);
			this.mapControl1.Shapes.Add(shape87);
			this.mapControl1.Shapes.Add(shape88);
			this.mapControl1.Shapes.Add(shape89);
			this.mapControl1.Shapes.Add(shape90);
			this.mapControl1.Shapes.Add(shape91);
			this.mapControl1.Shapes.Add(shape92);
			this.mapControl1.Shapes.Add(shape93);
			this.mapControl1.Shapes.Add(shape94);
			this.mapControl1.Shapes.Add(shape95);
			this.mapControl1.Shapes.Add(shape96);
			this.mapControl1.Shapes.Add(shape97);
			this.mapControl1.Shapes.Add(shape98);
			this.mapControl1.Shapes.Add(shape99);
			// The hundredth add: shape100 ("Myanmar") is at index 99 when Shapes started empty.
			this.mapControl1.Shapes.Add(shape100);
			this.mapControl1.Shapes.Add(shape101);
			this.mapControl1.Shapes.Add(shape102);
			this.mapControl1.Shapes.Add(shape103);
			this.mapControl1.Shapes.Add(shape104);
			this.mapControl1.Shapes.Add(shape105);
			this.mapControl1.Shapes.Add(shape106);
			this.mapControl1.Shapes.Add(shape107);
			this.mapControl1.Shapes.Add(shape108);
			this.mapControl1.Shapes.Add(shape109);
			this.mapControl1.Shapes.Add(shape110);
			this.mapControl1.Shapes.Add(shape111);
			this.mapControl1.Shapes.Add(shape112);
			this.mapControl1.Shapes.Add(shape113);
			this.mapControl1.Shapes.Add(shape114);
			this.mapControl1.Shapes.Add(shape115);
			this.mapControl1.Shapes.Add(shape116);
			this.mapControl1.Shapes.Add(shape117);
			this.mapControl1.Shapes.Add(shape118);
			this.mapControl1.Shapes.Add(shape119);
			this.mapControl1.Shapes.Add(shape120);
			this.mapControl1.Shapes.Add(shape121);
			this.mapControl1.Shapes.Add(shape122);
			this.mapControl1.Shapes.Add(shape123);
			this.mapControl1.Shapes.Add(shape124);
			// shape125 ("Uganda") is the 125th add, at index 124 from an empty start.
			this.mapControl1.Shapes.Add(shape125);
			this.mapControl1.Shapes.Add(shape126);
			this.mapControl1.Shapes.Add(shape127);
			this.mapControl1.Shapes.Add(shape128);
			this.mapControl1.Shapes.Add(shape129);
			this.mapControl1.Shapes.Add(shape130);
			this.mapControl1.Shapes.Add(shape131);
			this.mapControl1.Shapes.Add(shape132);
			this.mapControl1.Shapes.Add(shape133);
			this.mapControl1.Shapes.Add(shape134);
			this.mapControl1.Shapes.Add(shape135);
			this.mapControl1.Shapes.Add(shape136);
			this.mapControl1.Shapes.Add(shape137);
			this.mapControl1.Shapes.Add(shape138);
			this.mapControl1.Shapes.Add(shape139);
			this.mapControl1.Shapes.Add(shape140);
			this.mapControl1.Shapes.Add(shape141);
			this.mapControl1.Shapes.Add(shape142);
			this.mapControl1.Shapes.Add(shape143);
			this.mapControl1.Shapes.Add(shape144);
			this.mapControl1.Shapes.Add(shape145);
			this.mapControl1.Shapes.Add(shape146);
			this.mapControl1.Shapes.Add(shape147);
			this.mapControl1.Shapes.Add(shape148);
			this.mapControl1.Shapes.Add(shape149);
			// Halfway past the midpoint: shape150 ("Samoa") sits at index 149 when counted from an
			// empty collection.
			this.mapControl1.Shapes.Add(shape150);
			this.mapControl1.Shapes.Add(shape151);
			this.mapControl1.Shapes.Add(shape152);
			this.mapControl1.Shapes.Add(shape153);
			this.mapControl1.Shapes.Add(shape154);
			this.mapControl1.Shapes.Add(shape155);
			this.mapControl1.Shapes.Add(shape156);
			this.mapControl1.Shapes.Add(shape157);
			this.mapControl1.Shapes.Add(shape158);
			this.mapControl1.Shapes.Add(shape159);
			this.mapControl1.Shapes.Add(shape160);
			this.mapControl1.Shapes.Add(shape161);
			this.mapControl1.Shapes.Add(shape162);
			this.mapControl1.Shapes.Add(shape163);
			this.mapControl1.Shapes.Add(shape164);
			this.mapControl1.Shapes.Add(shape165);
			this.mapControl1.Shapes.Add(shape166);
			this.mapControl1.Shapes.Add(shape167);
			this.mapControl1.Shapes.Add(shape168);
			this.mapControl1.Shapes.Add(shape169);
			this.mapControl1.Shapes.Add(shape170);
			this.mapControl1.Shapes.Add(shape171);
			this.mapControl1.Shapes.Add(shape172);
			this.mapControl1.Shapes.Add(shape173);
			this.mapControl1.Shapes.Add(shape174);
			this.mapControl1.Shapes.Add(shape175);
			this.mapControl1.Shapes.Add(shape176);
			this.mapControl1.Shapes.Add(shape177);
			this.mapControl1.Shapes.Add(shape178);
			// shape179 carries the longest FieldData value (80 characters). In the collection it
			// is identified by its 38-character Name.
			this.mapControl1.Shapes.Add(shape179);
			this.mapControl1.Shapes.Add(shape180);
			this.mapControl1.Shapes.Add(shape181);
			this.mapControl1.Shapes.Add(shape182);
			this.mapControl1.Shapes.Add(shape183);
			this.mapControl1.Shapes.Add(shape184);
			this.mapControl1.Shapes.Add(shape185);
			this.mapControl1.Shapes.Add(shape186);
			this.mapControl1.Shapes.Add(shape187);
			this.mapControl1.Shapes.Add(shape188);
			this.mapControl1.Shapes.Add(shape189);
			this.mapControl1.Shapes.Add(shape190);
			this.mapControl1.Shapes.Add(shape191);
			this.mapControl1.Shapes.Add(shape192);
			this.mapControl1.Shapes.Add(shape193);
			this.mapControl1.Shapes.Add(shape194);
			this.mapControl1.Shapes.Add(shape195);
			this.mapControl1.Shapes.Add(shape196);
			this.mapControl1.Shapes.Add(shape197);
			this.mapControl1.Shapes.Add(shape198);
			this.mapControl1.Shapes.Add(shape199);
			// The two-hundredth add: shape200 ("Venezuela") is at index 199 from an empty start.
			this.mapControl1.Shapes.Add(shape200);
			this.mapControl1.Shapes.Add(shape201);
			this.mapControl1.Shapes.Add(shape202);
			this.mapControl1.Shapes.Add(shape203);
			this.mapControl1.Shapes.Add(shape204);
			this.mapControl1.Shapes.Add(shape205);
			this.mapControl1.Shapes.Add(shape206);
			this.mapControl1.Shapes.Add(shape207);
			this.mapControl1.Shapes.Add(shape208);
			this.mapControl1.Shapes.Add(shape209);
			this.mapControl1.Shapes.Add(shape210);
			this.mapControl1.Shapes.Add(shape211);
			this.mapControl1.Shapes.Add(shape212);
			this.mapControl1.Shapes.Add(shape213);
			this.mapControl1.Shapes.Add(shape214);
			this.mapControl1.Shapes.Add(shape215);
			this.mapControl1.Shapes.Add(shape216);
			this.mapControl1.Shapes.Add(shape217);
			this.mapControl1.Shapes.Add(shape218);
			this.mapControl1.Shapes.Add(shape219);
			this.mapControl1.Shapes.Add(shape220);
			this.mapControl1.Shapes.Add(shape221);
			this.mapControl1.Shapes.Add(shape222);
			this.mapControl1.Shapes.Add(shape223);
			this.mapControl1.Shapes.Add(shape224);
			// shape225 ("Angola") is at index 224 when Shapes started empty.
			this.mapControl1.Shapes.Add(shape225);
			this.mapControl1.Shapes.Add(shape226);
			this.mapControl1.Shapes.Add(shape227);
			this.mapControl1.Shapes.Add(shape228);
			this.mapControl1.Shapes.Add(shape229);
			this.mapControl1.Shapes.Add(shape230);
			this.mapControl1.Shapes.Add(shape231);
			this.mapControl1.Shapes.Add(shape232);
			this.mapControl1.Shapes.Add(shape233);
			// shape234 is added under Name "Congo, DRC", which differs from shape137's Name
			// "Congo".
			this.mapControl1.Shapes.Add(shape234);
			this.mapControl1.Shapes.Add(shape235);
			this.mapControl1.Shapes.Add(shape236);
			this.mapControl1.Shapes.Add(shape237);
			this.mapControl1.Shapes.Add(shape238);
			this.mapControl1.Shapes.Add(shape239);
			this.mapControl1.Shapes.Add(shape240);
			this.mapControl1.Shapes.Add(shape241);
			this.mapControl1.Shapes.Add(shape242);
			this.mapControl1.Shapes.Add(shape243);
			this.mapControl1.Shapes.Add(shape244);
			this.mapControl1.Shapes.Add(shape245);
			this.mapControl1.Shapes.Add(shape246);
			this.mapControl1.Shapes.Add(shape247);
			this.mapControl1.Shapes.Add(shape248);
			this.mapControl1.Shapes.Add(shape249);
			// shape250 ("Norway") at index 249 when counted from an empty collection.
			this.mapControl1.Shapes.Add(shape250);
			this.mapControl1.Shapes.Add(shape251);
			// The last add brings the total to 252. On an empty starting collection, shape252
			// ("Italy") ends at index 251. Nothing in this method clears Shapes beforehand, so any
			// earlier entries stay ahead of these.
			this.mapControl1.Shapes.Add(shape252);
			
		}
	}
}
