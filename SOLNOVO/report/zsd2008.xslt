<?xml version="1.0" encoding="utf-8"?>
<!-- DanZalohy (from 2008): the road-tax advances of one period per vehicle from /zalohy/radky/row (zalohy_printrows), totals from the parameters -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes" />
  <xsl:decimal-format name="cz" decimal-separator="," grouping-separator="&#160;" />

  <xsl:param name="firma" />
  <xsl:param name="otext" />
  <xsl:param name="zaloha29" />
  <xsl:param name="zaloha24" />
  <xsl:param name="zaloha27" />
  <xsl:param name="zaloha28" />
  <xsl:param name="zaloha31" />

  <xsl:template match="/">
    <html>
      <head>
        <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
        <title>Rozpis záloh na silniční daň</title>
        <style type="text/css">
          body { font-family: Arial, sans-serif; font-size: 10pt; }
          h1 { font-size: 14pt; }
          table { border-collapse: collapse; width: 100%; margin: 10px 0; }
          th, td { border: 1px solid #000; padding: 2px 4px; }
          th { background: #eee; font-size: 9pt; font-weight: normal; }
          td.c { text-align: right; white-space: nowrap; }
          tr.celkem td { font-weight: bold; }
        </style>
      </head>
      <body>
        <h1>Rozpis záloh na silniční daň</h1>
        <div><b><xsl:value-of select="$firma" /></b></div>
        <div><xsl:value-of select="$otext" /></div>
        <table>
          <tr><th>Registrační značka</th><th>Druh vozidla</th><th>Objem motoru cm3 / Nápravy a hmotnost t</th><th>Datum 1. registrace</th>
            <th>Roční sazba</th><th>Snížení %</th><th>Sazba po snížení</th><th>Měsíců (dnů)</th><th>Daň</th><th>Osvobozeno</th><th>Sleva</th><th>Záloha</th></tr>
          <xsl:apply-templates select="zalohy/radky/row" />
          <tr class="celkem">
            <td colspan="8">Celkem</td>
            <td class="c"><xsl:call-template name="k"><xsl:with-param name="v" select="$zaloha24" /></xsl:call-template>&#160;</td>
            <td class="c"><xsl:call-template name="k"><xsl:with-param name="v" select="$zaloha27" /></xsl:call-template>&#160;</td>
            <td class="c"><xsl:call-template name="k"><xsl:with-param name="v" select="$zaloha28" /></xsl:call-template>&#160;</td>
            <td class="c"><xsl:call-template name="k"><xsl:with-param name="v" select="$zaloha29" /></xsl:call-template>&#160;</td>
          </tr>
        </table>
        <xsl:variable name="z" select="ceiling(translate($zaloha29, ',', '.'))" />
        <p><b>Záloha za období: <xsl:if test="$z = $z"><xsl:value-of select="$z" /></xsl:if> Kč</b></p>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="row">
    <xsl:variable name="d" select="(@Pocet1|@Pocet2|@Pocet3|@Pocet4|@Pocet5)[. != '']" />
    <xsl:variable name="m" select="(@pocet1m|@pocet2m|@pocet3m|@pocet4m|@Pocet5)[. != '']" />
    <tr>
      <td><xsl:value-of select="@SPZ" />&#160;</td>
      <td><xsl:value-of select="@DruhNazev" />&#160;</td>
      <td class="c"><xsl:value-of select="@Objem" />
        <xsl:if test="string(@Objem) = ''"><xsl:value-of select="@Naprav" />
          <xsl:if test="@tuny > 0"> / <xsl:value-of select="format-number(@tuny, '0,0##', 'cz')" /></xsl:if></xsl:if>&#160;</td>
      <td><xsl:value-of select="@registrace" />&#160;</td>
      <td class="c"><xsl:apply-templates select="@Sazba20" />&#160;</td>
      <td class="c"><xsl:value-of select="@Snizeni21" />&#160;</td>
      <td class="c"><xsl:apply-templates select="@SazbaSniz22" />&#160;</td>
      <td class="c">
        <xsl:choose>
          <xsl:when test="@Denni = '1'"><xsl:if test="$d">dnů: <xsl:value-of select="sum($d)" /></xsl:if></xsl:when>
          <xsl:when test="$m"><xsl:value-of select="sum($m)" /></xsl:when>
        </xsl:choose>&#160;</td>
      <td class="c"><xsl:apply-templates select="@Dan24" />&#160;</td>
      <td class="c"><xsl:apply-templates select="@Osvobozeni27" />&#160;</td>
      <td class="c"><xsl:apply-templates select="@Sleva28" />&#160;</td>
      <td class="c"><xsl:apply-templates select="@Dan29" />&#160;</td>
    </tr>
  </xsl:template>

  <!-- an amount (an attribute, or the parameter v): 1234.5 -> 1234,50, empty or not a number -> nothing -->
  <xsl:template match="@*" name="k">
    <xsl:param name="v" select="." />
    <xsl:variable name="n" select="number(translate($v, ',', '.'))" />
    <xsl:if test="$n = $n"><xsl:value-of select="format-number($n, '0,00', 'cz')" /></xsl:if>
  </xsl:template>
</xsl:stylesheet>
