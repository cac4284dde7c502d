<?xml version="1.0" encoding="utf-8"?>
<!-- Turns ReportData.xml (BaseReportManager) into the HTML page of the report: one section per saved report entry. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>

  <xsl:template match="/ArrayOfReportData">
    <html>
      <head>
        <title>Report</title>
        <style>table { border-collapse: collapse; } td, th { border: 1px solid #808080; padding: 2px 6px; }</style>
      </head>
      <body>
        <xsl:apply-templates select="ReportData"/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="ReportData">
    <h2>Report <xsl:value-of select="ReportHeader/ReportTime"/></h2>
    <xsl:if test="ReportHeader/UserComments">
      <h3><xsl:value-of select="ReportHeader/UserComments/Key"/></h3>
      <p><xsl:value-of select="ReportHeader/UserComments/Value"/></p>
    </xsl:if>
    <xsl:for-each select="AppConfig">
      <h3><xsl:value-of select="@Name"/></h3>
    </xsl:for-each>
    <xsl:for-each select="AppConfig/ConfigSetup">
      <h3><xsl:value-of select="@Name"/></h3>
      <xsl:for-each select="SetupList/Setup">
        <h4><xsl:value-of select="@Name"/></h4>
        <xsl:call-template name="pairs">
          <xsl:with-param name="list" select="SetupTable/KeyValuePair"/>
        </xsl:call-template>
      </xsl:for-each>
    </xsl:for-each>
    <xsl:for-each select="AppConfig/MeasConfig">
      <h3><xsl:value-of select="@Name"/></h3>
      <xsl:call-template name="pairs">
        <xsl:with-param name="list" select="MeasList/KeyValuePair"/>
      </xsl:call-template>
    </xsl:for-each>
    <xsl:for-each select="MeasResults">
      <h3><xsl:value-of select="SummaryResultsName"/></h3>
      <table>
        <tr><th>Measurement</th><th>Min</th><th>Max</th><th>Mean</th><th>Std Dev</th><th>Peak-Peak</th><th>Population</th><th>Result</th></tr>
        <xsl:for-each select="MeasResultsSummary/MeasResultsSummary">
          <tr>
            <td><xsl:value-of select="@Name"/></td>
            <td><xsl:value-of select="Min"/></td>
            <td><xsl:value-of select="Max"/></td>
            <td><xsl:value-of select="Mean"/></td>
            <td><xsl:value-of select="StdDev"/></td>
            <td><xsl:value-of select="PkPk"/></td>
            <td><xsl:value-of select="Population"/></td>
            <td><xsl:value-of select="Result"/></td>
          </tr>
        </xsl:for-each>
      </table>
      <xsl:for-each select="MeasResultsDetails/MeasResultsDetails/ResultsList/KeyValuePair">
        <h4><xsl:value-of select="Key"/></h4>
        <!-- Each value is the path of a table the measurement wrote (DataTable XML): one row per element. -->
        <table>
          <xsl:for-each select="document(Value)/*/*">
            <xsl:if test="position() = 1">
              <tr><xsl:for-each select="*"><th><xsl:call-template name="columnName">
                <xsl:with-param name="name" select="local-name()"/>
              </xsl:call-template></th></xsl:for-each></tr>
            </xsl:if>
            <tr><xsl:for-each select="*"><td><xsl:value-of select="."/></td></xsl:for-each></tr>
          </xsl:for-each>
        </table>
      </xsl:for-each>
    </xsl:for-each>
    <xsl:for-each select="PlotImagePaths">
      <h3><xsl:value-of select="@Name"/></h3>
      <xsl:for-each select="PlotList/KeyValuePair">
        <h4><xsl:value-of select="Key"/></h4>
        <img src="{Value}" alt="{Key}"/>
      </xsl:for-each>
    </xsl:for-each>
    <hr/>
  </xsl:template>

  <!-- A column name as written: the table's XML writes each character a name cannot hold as _x00HH_
       (a space as _x0020_, "Cycle #" as Cycle_x0020__x0023_). -->
  <xsl:variable name="ascii"> !"#$%&amp;'()*+,-./0123456789:;&lt;=&gt;?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\]^_`abcdefghijklmnopqrstuvwxyz{|}~</xsl:variable>

  <xsl:template name="columnName">
    <xsl:param name="name"/>
    <xsl:variable name="code" select="substring(substring-after($name, '_x00'), 1, 3)"/>
    <xsl:choose>
      <xsl:when test="substring($code, 3) = '_'">
        <xsl:value-of select="substring-before($name, '_x00')"/>
        <xsl:value-of select="substring($ascii, 16 * string-length(substring-before('0123456789ABCDEF', substring($code, 1, 1))) + string-length(substring-before('0123456789ABCDEF', substring($code, 2, 1))) - 31, 1)"/>
        <xsl:call-template name="columnName">
          <xsl:with-param name="name" select="substring(substring-after($name, '_x00'), 4)"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:otherwise><xsl:value-of select="$name"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template name="pairs">
    <xsl:param name="list"/>
    <table>
      <xsl:for-each select="$list">
        <tr><td><xsl:value-of select="Key"/></td><td><xsl:value-of select="Value"/></td></tr>
      </xsl:for-each>
    </table>
  </xsl:template>
</xsl:stylesheet>
