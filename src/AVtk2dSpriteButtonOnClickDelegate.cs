/*
 * Declares the click callback for an AVtk2dSpriteButton: sender and event args.
 */
using System;

public delegate void AVtk2dSpriteButtonOnClickDelegate(AVtk2dSpriteButton sender, EventArgs e);
