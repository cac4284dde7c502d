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
              <!-- A space in a column name is written as _x0020_ in the table's XML. -->
              <tr><xsl:for-each select="*"><th><xsl:choose>
                <xsl:when test="contains(local-name(), '_x0020_')"><xsl:value-of select="concat(substring-before(local-name(), '_x0020_'), ' ', substring-after(local-name(), '_x0020_'))"/></xsl:when>
                <xsl:otherwise><xsl:value-of select="local-name()"/></xsl:otherwise>
              </xsl:choose></th></xsl:for-each></tr>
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

  <xsl:template name="pairs">
    <xsl:param name="list"/>
    <table>
      <xsl:for-each select="$list">
        <tr><td><xsl:value-of select="Key"/></td><td><xsl:value-of select="Value"/></td></tr>
      </xsl:for-each>
    </table>
  </xsl:template>
</xsl:stylesheet>
