<?xml version="1.0" encoding="utf-8"?>
<!-- ReportSet: the log book of a private car with its reimbursements (Kniha_jizd.htm) from /report/head/row (reporthead_jizdy) and /report/data/row (report_jizdy); a column shows when its parameter is "1" (config.kjscols.xml), "<tag>end" = "-vpravo" marks the last one -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes" />
  <xsl:decimal-format name="cz" decimal-separator="," grouping-separator="&#160;" />

  <xsl:param name="datum" />
  <xsl:param name="odjezd" />
  <xsl:param name="prijezd" />
  <xsl:param name="ucel" />
  <xsl:param name="trasa" />
  <xsl:param name="km" />
  <xsl:param name="tachometr" />
  <xsl:param name="ridic" />
  <xsl:param name="nahrada" />
  <xsl:param name="poznamka" />
  <xsl:param name="datumend" />
  <xsl:param name="odjezdend" />
  <xsl:param name="prijezdend" />
  <xsl:param name="ucelend" />
  <xsl:param name="trasaend" />
  <xsl:param name="kmend" />
  <xsl:param name="tachometrend" />
  <xsl:param name="ridicend" />
  <xsl:param name="nahradaend" />
  <xsl:param name="poznamkaend" />

  <xsl:variable name="h" select="/report/head/row" />
  <!-- the first shown column, which carries the caption of the totals row -->
  <xsl:variable name="prvni">
    <xsl:choose>
      <xsl:when test="$datum = '1'">datum</xsl:when>
      <xsl:when test="$odjezd = '1'">odjezd</xsl:when>
      <xsl:when test="$prijezd = '1'">prijezd</xsl:when>
      <xsl:when test="$ucel = '1'">ucel</xsl:when>
      <xsl:when test="$trasa = '1'">trasa</xsl:when>
    </xsl:choose>
  </xsl:variable>
  <xsl:variable name="pocet" select="($datum = '1') + ($odjezd = '1') + ($prijezd = '1') + ($ucel = '1') + ($trasa = '1') + ($km = '1')
    + ($tachometr = '1') + ($ridic = '1') + ($nahrada = '1') + ($poznamka = '1')" />

  <xsl:template match="/">
    <html>
      <head>
        <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
        <title>Kniha jízd</title>
        <style type="text/css">
          body { font-family: Arial, Helvetica, sans-serif; font-size: 10pt; }
          h1 { font-size: 16pt; margin: 0 0 8px 0; }
          table.hlava { margin-bottom: 10px; }
          table.hlava td { padding: 1px 16px 1px 0; vertical-align: top; }
          table.jizdy { border-collapse: collapse; width: 100%; }
          table.jizdy th, table.jizdy td { border-left: 1px solid #000; border-bottom: 1px solid #000; padding: 2px 4px; font-size: 9pt; }
          table.jizdy th { border-top: 1px solid #000; background: #eeeeee; font-weight: bold; }
          table.jizdy .b-vpravo { border-right: 1px solid #000; }
          table.jizdy td.c { text-align: right; white-space: nowrap; }
          table.jizdy tr.celkem td { font-weight: bold; background: #f4f4f4; }
        </style>
      </head>
      <body>
        <h1>Kniha jízd</h1>
        <table class="hlava">
          <tr>
            <td>Firma:</td>
            <td><b><xsl:call-template name="t"><xsl:with-param name="v" select="$h/@firma" /></xsl:call-template></b></td>
            <td>Vozidlo:</td>
            <td><b><xsl:call-template name="t"><xsl:with-param name="v" select="$h/@auto" /></xsl:call-template></b></td>
          </tr>
          <tr>
            <td>Adresa:</td>
            <td><xsl:call-template name="adresa" /></td>
            <td>SPZ:</td>
            <td><b><xsl:call-template name="t"><xsl:with-param name="v" select="$h/@spz" /></xsl:call-template></b></td>
          </tr>
          <tr>
            <td>Období:</td>
            <td><xsl:value-of select="$h/@obdobi" /></td>
            <td>Norma spotřeby:</td>
            <td><xsl:call-template name="n"><xsl:with-param name="v" select="$h/@spotreba" /><xsl:with-param name="vzor" select="'0,0#'" /></xsl:call-template> l/100 km</td>
          </tr>
          <tr>
            <td>Účel jízd:</td>
            <td><xsl:value-of select="$h/@ucel" /></td>
            <td>Řidič:</td>
            <td><xsl:value-of select="$h/@ridic" /></td>
          </tr>
          <tr>
            <td>Tachometr na začátku:</td>
            <td><xsl:call-template name="n"><xsl:with-param name="v" select="$h/@tacho_od" /></xsl:call-template> km</td>
            <td>Tachometr na konci:</td>
            <td><xsl:call-template name="n"><xsl:with-param name="v" select="$h/@tacho_do" /></xsl:call-template> km</td>
          </tr>
          <tr>
            <td>Ujeto celkem:</td>
            <td><b><xsl:call-template name="n"><xsl:with-param name="v" select="$h/@km" /></xsl:call-template> km</b></td>
            <td>Náhrady celkem:</td>
            <td><b><xsl:call-template name="n"><xsl:with-param name="v" select="$h/@nahrada" /><xsl:with-param name="vzor" select="'#&#160;##0,00'" /></xsl:call-template> Kč</b></td>
          </tr>
        </table>
        <table class="jizdy">
          <tr>
            <xsl:if test="$datum = '1'"><th class="b{$datumend}">Datum</th></xsl:if>
            <xsl:if test="$odjezd = '1'"><th class="b{$odjezdend}">Odjezd</th></xsl:if>
            <xsl:if test="$prijezd = '1'"><th class="b{$prijezdend}">Příjezd</th></xsl:if>
            <xsl:if test="$ucel = '1'"><th class="b{$ucelend}">Účel jízdy</th></xsl:if>
            <xsl:if test="$trasa = '1'"><th class="b{$trasaend}">Trasa</th></xsl:if>
            <xsl:if test="$km = '1'"><th class="b{$kmend}">Km</th></xsl:if>
            <xsl:if test="$tachometr = '1'"><th class="b{$tachometrend}">Tachometr</th></xsl:if>
            <xsl:if test="$ridic = '1'"><th class="b{$ridicend}">Řidič</th></xsl:if>
            <xsl:if test="$nahrada = '1'"><th class="b{$nahradaend}">Náhrada (Kč)</th></xsl:if>
            <xsl:if test="$poznamka = '1'"><th class="b{$poznamkaend}">Poznámka</th></xsl:if>
          </tr>
          <xsl:for-each select="/report/data/row">
            <tr>
              <xsl:if test="$datum = '1'"><td class="b{$datumend}"><xsl:call-template name="t"><xsl:with-param name="v" select="@datum" /></xsl:call-template></td></xsl:if>
              <xsl:if test="$odjezd = '1'"><td class="b{$odjezdend}"><xsl:call-template name="t"><xsl:with-param name="v" select="@odjezd" /></xsl:call-template></td></xsl:if>
              <xsl:if test="$prijezd = '1'"><td class="b{$prijezdend}"><xsl:call-template name="t"><xsl:with-param name="v" select="@prijezd" /></xsl:call-template></td></xsl:if>
              <xsl:if test="$ucel = '1'"><td class="b{$ucelend}"><xsl:call-template name="t"><xsl:with-param name="v" select="@ucel" /></xsl:call-template></td></xsl:if>
              <xsl:if test="$trasa = '1'"><td class="b{$trasaend}"><xsl:call-template name="t"><xsl:with-param name="v" select="@trasa" /></xsl:call-template></td></xsl:if>
              <xsl:if test="$km = '1'"><td class="b{$kmend} c"><xsl:call-template name="n"><xsl:with-param name="v" select="@km" /></xsl:call-template></td></xsl:if>
              <xsl:if test="$tachometr = '1'"><td class="b{$tachometrend} c"><xsl:call-template name="n"><xsl:with-param name="v" select="@tachometr" /></xsl:call-template></td></xsl:if>
              <xsl:if test="$ridic = '1'"><td class="b{$ridicend}"><xsl:call-template name="t"><xsl:with-param name="v" select="@ridic" /></xsl:call-template></td></xsl:if>
              <xsl:if test="$nahrada = '1'"><td class="b{$nahradaend} c"><xsl:call-template name="n"><xsl:with-param name="v" select="@nahrada" /><xsl:with-param name="vzor" select="'#&#160;##0,00'" /></xsl:call-template></td></xsl:if>
              <xsl:if test="$poznamka = '1'"><td class="b{$poznamkaend}"><xsl:call-template name="t"><xsl:with-param name="v" select="@poznamka" /></xsl:call-template></td></xsl:if>
            </tr>
          </xsl:for-each>
          <xsl:if test="not(/report/data/row) and $pocet &gt; 0">
            <tr><td class="b-vpravo" colspan="{$pocet}">V období nejsou žádné jízdy.</td></tr>
          </xsl:if>
          <tr class="celkem">
            <xsl:if test="$datum = '1'"><td class="b{$datumend}">Celkem</td></xsl:if>
            <xsl:if test="$odjezd = '1'"><td class="b{$odjezdend}"><xsl:call-template name="popis"><xsl:with-param name="tag" select="'odjezd'" /></xsl:call-template></td></xsl:if>
            <xsl:if test="$prijezd = '1'"><td class="b{$prijezdend}"><xsl:call-template name="popis"><xsl:with-param name="tag" select="'prijezd'" /></xsl:call-template></td></xsl:if>
            <xsl:if test="$ucel = '1'"><td class="b{$ucelend}"><xsl:call-template name="popis"><xsl:with-param name="tag" select="'ucel'" /></xsl:call-template></td></xsl:if>
            <xsl:if test="$trasa = '1'"><td class="b{$trasaend}"><xsl:call-template name="popis"><xsl:with-param name="tag" select="'trasa'" /></xsl:call-template></td></xsl:if>
            <xsl:if test="$km = '1'"><td class="b{$kmend} c"><xsl:call-template name="n"><xsl:with-param name="v" select="$h/@km" /></xsl:call-template></td></xsl:if>
            <xsl:if test="$tachometr = '1'"><td class="b{$tachometrend}">&#160;</td></xsl:if>
            <xsl:if test="$ridic = '1'"><td class="b{$ridicend}">&#160;</td></xsl:if>
            <xsl:if test="$nahrada = '1'"><td class="b{$nahradaend} c"><xsl:call-template name="n"><xsl:with-param name="v" select="$h/@nahrada" /><xsl:with-param name="vzor" select="'#&#160;##0,00'" /></xsl:call-template></td></xsl:if>
            <xsl:if test="$poznamka = '1'"><td class="b{$poznamkaend}">&#160;</td></xsl:if>
          </tr>
        </table>
      </body>
    </html>
  </xsl:template>

  <!-- a text cell: the value, or a no-break space so the cell is never empty -->
  <xsl:template name="t">
    <xsl:param name="v" />
    <xsl:choose>
      <xsl:when test="string($v) != ''"><xsl:value-of select="$v" /></xsl:when>
      <xsl:otherwise>&#160;</xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- a number in the Czech format (the source has a dot), a no-break space when missing -->
  <xsl:template name="n">
    <xsl:param name="v" />
    <xsl:param name="vzor" select="'#&#160;##0'" />
    <xsl:choose>
      <xsl:when test="string(number($v)) != 'NaN'"><xsl:value-of select="format-number($v, $vzor, 'cz')" /></xsl:when>
      <xsl:otherwise>&#160;</xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- the caption of the totals row in the first shown column -->
  <xsl:template name="popis">
    <xsl:param name="tag" />
    <xsl:choose>
      <xsl:when test="$prvni = $tag">Celkem</xsl:when>
      <xsl:otherwise>&#160;</xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- street, postcode and city of the company -->
  <xsl:template name="adresa">
    <xsl:value-of select="$h/@ulice" />
    <xsl:if test="string($h/@ulice) != '' and (string($h/@psc) != '' or string($h/@mesto) != '')">, </xsl:if>
    <xsl:value-of select="$h/@psc" />
    <xsl:if test="string($h/@psc) != '' and string($h/@mesto) != ''"><xsl:text> </xsl:text></xsl:if>
    <xsl:value-of select="$h/@mesto" />
    <xsl:if test="concat($h/@ulice, $h/@psc, $h/@mesto) = ''">&#160;</xsl:if>
  </xsl:template>
</xsl:stylesheet>
