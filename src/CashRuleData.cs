/*
 * Serializable cash rule entry made only of integer fields.
 */
using System;

[Serializable]
public class CashRuleData
{
	public int degree;
	public int cash;
	public int logindaylimit;
	public int videonumlimiit;
	public int levellimit;
}
