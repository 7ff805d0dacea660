<?php // Stand-in for the bot hosting's media_delete.php: deletes the song.
$name = $argv[1] ?? '';
$file = __DIR__ . "/media/$name";
echo is_file($file) && unlink($file) ? "Deleted song $name\n" : "No such song: $name\n";
